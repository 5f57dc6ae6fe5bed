/*
 * Drives the example player with the same text commands a person would type, then checks scene
 * objects, labels, saved settings and the recorded Android calls. The game keeps its state in
 * statics such as the clock, PlayerPrefs, the Android call list, the kill count and the culture,
 * and Reset.start clears these before each new Player. This shared state is why parallel runs are
 * switched off. The level helper starts a game from the menu by clicking NewGameButton, and most
 * tests then read objects by name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Derives from Achievements so that it can set lastCheckTime, a static it inherits.
    /// </summary>
    class Reset : Achievements
    {
        public static Player start(string culture = "en-US")
        {
            // timeScale is zeroed on purpose, so a test reads 1 only if the menu itself restores
            // it.
            lastCheckTime = Time.time = Time.timeScale = 0;
            PlayerPrefs.saved.Clear();
            AndroidJavaClass.calls.Clear();
            Stats.ENEMIES_KILLED = 0;
            // Application.systemLanguage is derived from this culture, and the first test expects
            // the menu's language to follow it.
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            // The constructor loads MainMenu and runs its first frame.
            return new Player();
        }
    }

    static Player level(params string[] input)
    {
        Player p = Reset.start();
        run(p, "click NewGameButton");
        run(p, input);
        return p;
    }

    static void run(Player p, params string[] input)
    {
        foreach (string line in input)
            p.run(line);
    }

    /// <summary>
    /// Throws when the name is hidden or missing, because Find then gives null.
    /// </summary>
    static T get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static string text(string name) => get<UILabel>(name).text;
    /// <summary>
    /// Keeps the last two dot-separated parts of each call, so
    /// "p.q.GameServices.ShowAchievements()" becomes "GameServices.ShowAchievements()".
    /// </summary>
    static string[] calls() => AndroidJavaClass.calls.Select(c => string.Join(".", c.Split('.')[^2..])).ToArray();

    [Fact]
    public void MenuResumesTimeAndFollowsSystemLanguage()
    {
        Reset.start();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("English", Localization.language);
        Reset.start("ru-RU");
        Assert.Equal("Russian", Localization.language);
    }

    [Fact]
    public void NewGameLoadsLevel()
    {
        level();
        Assert.NotNull(GameObject.Find("Game"));
    }

    [Fact]
    public void SettingsShowSavedSoundAndApplyOnClose()
    {
        Player p = Reset.start();
        // Sound is saved as off and the volume starts at 0, so both can only read 1 if closing
        // writes them back.
        PlayerPrefs.SetInt("settings.sound", 0);
        AudioListener.volume = 0;
        run(p, "click SettingsButton");
        Assert.False(get<UIToggle>("Settings").value);
        // The OnClick message flips the toggle from off to on, as a tap would.
        run(p, "send Settings OnClick", "click CloseSettingsButton");
        Assert.Null(GameObject.Find("Settings"));
        Assert.Equal((1, 1f), (PlayerPrefs.GetInt("settings.sound", 0), AudioListener.volume));
    }

    [Fact]
    public void MenuPhoneActionsReachActivity()
    {
        Player p = Reset.start();
        // Each click runs one frame, and the expected list keeps the order of the clicks.
        foreach (string b in new[] { "Exit", "Achievements", "Share", "Rate", "HighScores" })
            p.run("click " + b + "Button");
        string[] methods = { "exitGame", "onAchievementsButtonClick", "onShareButtonClick", "onRateButtonClick", "onHighScoresButtonClick" };
        Assert.Equal(methods.Select(m => "UnityPlayerNativeActivity." + m + "()"), calls());
    }

    [Fact]
    public void AchievementsUnlockOnceSavedAndReported()
    {
        Player p = Reset.start();
        // SURVIVED_5M is already saved, so after 602 s only SURVIVED_10M is expected to be
        // reported.
        PlayerPrefs.SetInt("achievements.SURVIVED_5M", 1);
        run(p, "click NewGameButton", "wait 602");
        // 999 plus the kill from the 100-damage hit makes 1000.
        Stats.ENEMIES_KILLED = 999;
        run(p, "send Mob1 ApplyDamage 100", "wait 2");
        Assert.Equal(new[] { "GameServices.UnlockAchievement(SURVIVED_10M)", "GameServices.UnlockAchievement(ENEMIES_KILLED_1000)" }, calls());
        Assert.Equal(1, PlayerPrefs.GetInt("achievements.ENEMIES_KILLED_1000", 0));
    }

    [Fact]
    public void PausedGameUnlocksNothing()
    {
        Player p = level();
        Stats.ENEMIES_KILLED = 1000;
        // While the shop is open deltaTime is 0, so five seconds of frames report nothing even
        // though the kill count already qualifies.
        run(p, "click ShopButton", "wait 5");
        Assert.Empty(calls());
        run(p, "click CloseShopButton", "wait 2");
        Assert.Single(calls());
    }

    [Fact]
    public void DamageKillsMobOnce()
    {
        // 100 - 40 leaves 60. The next 60 takes health to 0, counts one kill and removes Mob1, so
        // the third send finds no Mob1 and falls to the unknown message.
        Player p = level("send Mob1 ApplyDamage 40");
        Assert.Equal(60, get<Mob>("Mob1").health);
        run(p, "send Mob1 ApplyDamage 60", "send Mob1 ApplyDamage 60");
        Assert.Null(GameObject.Find("Mob1"));
        Assert.Equal(1, Stats.ENEMIES_KILLED);
    }

    [Fact]
    public void JoystickFollowsLeftTouchWithinR()
    {
        Player p = level();
        JoystickController j = get<JoystickController>("Joystick");
        // The test presses at a left-side point, then drags; it expects full X deflection, Y 0 and
        // the thumb at x -3, the JoystickRadius point. After release it expects zeros and the
        // thumb back at the center x -5.
        run(p, "touch -1 -3", "send Joystick OnPress true", "touch 1 0");
        Assert.Equal((1f, 0f, -3f), (j.joystickX, j.joystickY, j.thumb.transform.position.x));
        run(p, "send Joystick OnPress false");
        Assert.Equal((0f, 0f, -5f), (j.joystickX, j.joystickY, j.thumb.transform.position.x));
    }

    [Fact]
    public void BuyingSkillChargesPriceAndLevelsUpToCap()
    {
        Player p = level("click ShopButton");
        // The scene preselects the shotgun, and 1000 money covers its price of 500.
        Assert.Equal(("Shotgun", "500", true), (text("itemTitle"), text("itemPrice"), get<UIButton>("BuyButton").isEnabled));
        run(p, "click BuyButton");
        // 1000 - 500 leaves 500, the icon shows level 1, and the launcher is shown, so Find sees
        // it.
        Assert.Equal((500, "1"), (Game.instance.money, text("Icon_SHOTGUN")));
        Assert.NotNull(GameObject.Find("Shotgun"));
        Game.instance.money = 100000;
        // The shotgun's maxLevel is 1, so its next price is int.MaxValue and Buy stays disabled
        // even with 100000.
        run(p, "click Icon_SHOTGUN");
        Assert.False(get<UIButton>("BuyButton").isEnabled);
    }

    [Fact]
    public void BuyingAmmoPackAddsQuantity()
    {
        Player p = level("click ShopButton", "click Icon_SHOTGUN_AMMO");
        // The values come from Skills: 20 for 100 and 50 for 200.
        Assert.Equal(new[] { "100", "20", "200", "50" }, new[] { "ammoPrice1", "ammo1Quantity", "ammoPrice2", "ammo2Quantity" }.Select(text));
        run(p, "click BuyAmmoButton2");
        // Pack 2 costs 200, so 1000 - 200 = 800, and the ammo goes from 10 to 60 even though the
        // shotgun was never bought.
        Assert.Equal((800, 60), (Game.instance.money, GameWeapons.instance.shotgun.Ammo));
    }

    [Fact]
    public void TooDearLeavesBuyDisabled()
    {
        Player p = level();
        // 120 is below the shotgun's 500, so the click prints "disabled" and spends nothing.
        Game.instance.money = 120;
        run(p, "click ShopButton", "click BuyButton");
        Assert.Equal((120, false), (Game.instance.money, get<UIButton>("BuyButton").isEnabled));
        run(p, "click Icon_SHOTGUN_AMMO");
        // Pack 1 at 100 is affordable and pack 2 at 200 is not.
        Assert.Equal((true, false), (get<UIButton>("BuyAmmoButton1").isEnabled, get<UIButton>("BuyAmmoButton2").isEnabled));
    }

    [Fact]
    public void ShopPausesWhileOpen()
    {
        Player p = level("click ShopButton");
        Assert.Equal((true, 0f, true), (Game.instance.isPaused, Time.timeScale, GameObject.Find("Shop") != null));
        run(p, "click CloseShopButton");
        Assert.Equal((false, 1f, false), (Game.instance.isPaused, Time.timeScale, GameObject.Find("Shop") != null));
    }

    [Fact]
    public void AmmoLabelsFollowLaunchers()
    {
        Player p = level();
        GameWeapons.instance.rocketLauncher.Ammo = 7;
        // Counting 0.1 down by 0.1 gives one frame, in which the labels take the scene's 10 and
        // the 7 set here.
        run(p, "wait 0.1");
        Assert.Equal(("10", "7"), (text("ShotgunAmmo"), text("RocketLauncherAmmo")));
    }

    [Fact]
    public void ConfirmationAsksAndHandsOnAnswer()
    {
        Player p = level();
        // Captures the console so the printed answer can be checked.
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        run(p, "confirm CONFIRMATION_QUESTION");
        Transform dialog = GameObject.Find("Confirmation(Clone)").transform;
        // The test expects the English text of the key, the copy placed under UI's transform, and
        // an unchanged scale.
        Assert.Equal(("Are you sure?", UI.instance.transform, 1f), (dialog.GetComponent<UILabel>().text, dialog.parent, dialog.localScale.x));
        // A No answer prints False and removes the copy from the scene.
        run(p, "send Confirmation(Clone) OnNoClicked");
        Assert.Contains("answer: False", output.ToString());
        Assert.Null(GameObject.Find("Confirmation(Clone)"));
    }

    [Fact]
    public void GameServicesReachAndroid()
    {
        // Three calls go through SendMessage and one is direct, and the Android log is expected to
        // keep that order.
        Player p = level("send GameServices ShowLeaderboard", "send GameServices ShowAchievements", "send GameServices UnlockAchievement A");
        GameServices.instance.PostLeaderboardScore("B", 5);
        string[] expected = { "ShowLeaderboard(DEFFAULT)", "ShowAchievements()", "UnlockAchievement(A)", "PostLeaderboardScore(B, 5)" };
        Assert.Equal(expected.Select(c => "GameServices." + c), calls());
    }
}
