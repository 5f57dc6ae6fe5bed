// Plays the Unity player's part, which is not on this machine: builds the game's two scenes in
// code, wired as the editor would, runs their frames and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

// Each input line is one command for the same player, and the loop ends when input ends and
// ReadLine gives null.
Player player = new Player();
string line;
while ((line = Console.ReadLine()) != null)
{
    // A failing command only prints its message and the loop goes on; a script's exception thrown
    // through a reflection Invoke arrives wrapped, so the inner message is printed when there is
    // one.
    try { player.run(line); }
    catch (Exception e) { Console.WriteLine(e.InnerException?.Message ?? e.Message); }
}

public class Player
{
    /// <summary>
    /// Each frame advances the clock by 0.1 s times Time.timeScale, so "wait 1" runs about ten
    /// frames, as the float countdown may leave a small remainder.
    /// </summary>
    public const float frameTime = 0.1f;

    // What the scene wires each button to.
    Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();
    /// <summary>
    /// A script is added the first time a frame finds it active, so a script hidden at load gets
    /// its Start only when its object is first shown; the set is never cleared.
    /// </summary>
    HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    public Player() => load("MainMenu");

    /// <summary>
    /// The first word picks the command and the second is looked up as an object name. Every
    /// handled command except wait ends with one frame, and unknown input runs none.
    /// </summary>
    public void run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Find only sees active objects, so a name inside a hidden window gives a null target, and
        // the command falls through to the unknown message.
        GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
        switch (w.Length > 0 ? w[0] : "")
        {
            // A missing name, or an object with no wired action, is reported as unknown.
            case "click" when target != null && clicks.ContainsKey(target):
                // A disabled button prints a message and still gets the trailing frame.
                if (target.GetComponent<UIButton>().isEnabled)
                    clicks[target]();
                else
                    Console.WriteLine(w[1] + " is disabled");
                break;
            case "send" when target != null && w.Length > 2:
                // The fourth word stays a string, and SendMessage converts it to the method's
                // parameter type, so "send Mob1 ApplyDamage 40" hands over the integer 40.
                target.SendMessage(w[2], w.Length > 3 ? w[3] : null);
                break;
            case "touch" when w.Length > 2:
                // Touch coordinates are world x and y, and z stays 0.
                UICamera.lastWorldPosition = new Vector3(number(w[1]), number(w[2]));
                break;
            case "wait" when w.Length > 1:
                // A wait of zero or less runs no frame at all, not even the trailing one.
                for (float t = number(w[1]); t > 0; t -= frameTime)
                    frame();
                return;
            case "show" when target != null:
                Console.WriteLine(text(target));
                // Prints each public instance field of every component except Transform, for
                // example "  Mob.health = 100".
                foreach (Component c in target.components)
                    if (!(c is Transform))
                        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                            Console.WriteLine("  " + c.GetType().Name + "." + f.Name + " = " + text(f.GetValue(c)));
                break;
            case "confirm" when w.Length > 1:
                // The callback prints the answer whenever it is called, so a later "send ...
                // OnNoClicked" prints "answer: False".
                UI.instance.Confirmation(result => Console.WriteLine("answer: " + result), w[1]);
                break;
            default:
                // Returns before the trailing frame, so unknown input leaves the clock unchanged.
                Console.WriteLine("unknown name or command: " + line);
                return;
        }
        // Gives the command's effects one Update before the next command.
        frame();
    }

    /// <summary>
    /// Parses with the invariant culture, so "0.5" still works after the tests switch the current
    /// culture to ru-RU, where the decimal separator is a comma.
    /// </summary>
    static float number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// A component prints as its GameObject, a GameObject as "name at (x, y, z)", and null as an
    /// empty string, because null + "" is "".
    /// </summary>
    static string text(object v) => v is Component c ? text(c.gameObject) : v is GameObject g ? g.name + " at " + g.transform.position : v + "";

    // Start once on each active script before its first Update, then Update.
    public void frame()
    {
        // With timeScale 0, for example while the shop is open, deltaTime is 0 and Time.time
        // stops.
        Time.deltaTime = frameTime * Time.timeScale;
        Time.time += Time.deltaTime;
        // The list is taken once, from active objects only. Scripts added during this frame wait
        // for the next one, and a script destroyed mid-frame still gets the calls left in this
        // one.
        MonoBehaviour[] scripts = GameObject.FindObjectsOfType<MonoBehaviour>();
        // Every Start of the frame runs before any Update, so an Update can already use statics
        // such as Game.instance or GameWeapons.instance that another script sets in its Start.
        foreach (MonoBehaviour s in scripts)
            if (started.Add(s))
                call(s, "Start");
        foreach (MonoBehaviour s in scripts)
            call(s, "Update");
        // A level a script asked for during this frame is loaded only after all Updates have run.
        if (Application.levelToLoad != null)
            load(Application.levelToLoad);
    }

    /// <summary>
    /// Finds the method by name, private ones included, and skips a script that has no such method.
    /// </summary>
    static void call(MonoBehaviour s, string method) =>
        s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(s, null);

    void load(string level)
    {
        // Cleared before the new scene's first frame; otherwise that frame would see the request
        // and load the level again.
        Application.levelToLoad = null;
        // Emptying the list drops the old objects, because Find and FindObjectsOfType search only
        // this list.
        GameObject.scene.Clear();
        clicks.Clear();
        if (level == "MainMenu")
            mainMenu();
        else if (level == "Level")
            this.level();
        Console.WriteLine("loaded " + level);
        // Runs the new scene's Starts at once, so statics such as Game.instance are set before the
        // next command.
        frame();
    }

    /// <summary>
    /// The GameObject constructor already adds the object to the scene. The position is a world
    /// position, which the parent does not offset.
    /// </summary>
    GameObject add(string name, Component parent = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        // A null parent leaves the object at the root.
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y);
        return g;
    }

    T add<T>(string name, Component parent = null) where T : Component, new() => add(name, parent).AddComponent<T>();

    /// <summary>
    /// Registers onClick under the button's object, which is what "click name" later finds in
    /// clicks.
    /// </summary>
    UIButton button(string name, Action onClick, Component parent = null)
    {
        UIButton b = add<UIButton>(name, parent);
        clicks[b.gameObject] = onClick;
        return b;
    }

    void mainMenu()
    {
        MainMenuController menu = add<MainMenuController>("MainMenu");
        SettingsWindow settings = menu.settingsWindow = add<SettingsWindow>("Settings");
        settings.sound = settings.gameObject.AddComponent<UIToggle>();
        // The close button is a child of this window, so it can't be found or clicked until
        // SettingsButton shows the window.
        settings.gameObject.SetActive(false);
        menu.shareButton = button("ShareButton", menu.OnShareButtonClick).gameObject;
        menu.rateButton = button("RateButton", menu.OnRateButtonClicked).gameObject;
        button("NewGameButton", menu.OnNewGameClicked);
        button("SettingsButton", menu.OnSettingsButtonClicked);
        button("CloseSettingsButton", menu.CloseSettings, settings);
        button("ExitButton", menu.OnExitButtonClicked);
        button("AchievementsButton", menu.OnAchievementsButtonClick);
        button("HighScoresButton", menu.OnHighScoresButtonClick);
    }

    void level()
    {
        Game game = add<Game>("Game");
        // The tests count on this: buying the 500 shotgun leaves 500.
        game.money = 1000;
        add<GameServices>("GameServices");
        add<Achievements>("Achievements");
        GameWeapons weapons = add<GameWeapons>("GameWeapons");
        // Both launchers are children of GameWeapons, and the lines below set their starting ammo
        // to 10 and 3.
        weapons.shotgun = add<WeaponLauncher>("Shotgun", weapons);
        weapons.shotgun.Ammo = 10;
        weapons.rocketLauncher = add<WeaponLauncher>("RocketLauncher", weapons);
        weapons.rocketLauncher.Ammo = 3;
        // Hidden until bought.
        weapons.shotgun.gameObject.SetActive(false);
        weapons.rocketLauncher.gameObject.SetActive(false);

        UI ui = add<UI>("UI");
        ui.confirmationPrefab = add("Confirmation");
        ui.confirmationPrefab.AddComponent<UILabel>();
        ui.confirmationPrefab.AddComponent<Confirmation>();
        // With the prefab out of the scene list, Find and the frames never reach it; only copies
        // made from it join the scene.
        GameObject.scene.Remove(ui.confirmationPrefab);

        ShopWindow shop = add<ShopWindow>("Shop");
        game.shop = shop.gameObject;
        shop.selectedSkill = Skills.SHOTGUN;
        shop.selection = add("Selection", shop);
        shop.skillInfo = add("SkillInfo", shop);
        shop.ammoInfo = add("AmmoInfo", shop);
        // Each label is named as its field: itemTitle, ammoPrice1 and so on.
        foreach (FieldInfo f in typeof(ShopWindow).GetFields())
            if (f.FieldType == typeof(UILabel))
                f.SetValue(shop, add<UILabel>(f.Name, (f.Name.StartsWith("ammo") ? shop.ammoInfo : shop.skillInfo).transform));
        shop.buyButton = button("BuyButton", shop.BuyBtnClicked, shop.skillInfo.transform);
        shop.buyAmmoButton1 = button("BuyAmmoButton1", shop.BuyAmmoBtn1Click, shop.ammoInfo.transform);
        shop.buyAmmoButton2 = button("BuyAmmoButton2", shop.BuyAmmoBtn2Click, shop.ammoInfo.transform);
        button("CloseShopButton", shop.CloseShop, shop);
        // Icons are placed at x 0 to 3, y 2, in this order.
        string[] ids = { Skills.SHOTGUN, Skills.ROCKET_LAUNCHER, Skills.SHOTGUN_AMMO, Skills.ROCKET_LAUNCHER_AMMO };
        for (int i = 0; i < ids.Length; i++)
        {
            GameObject g = add("Icon_" + ids[i], shop, i, 2);
            ShopWindowSkillIcon icon = g.AddComponent<ShopWindowSkillIcon>();
            icon.skillId = ids[i];
            icon.description = g.AddComponent<UILabel>();
            // The click command reads isEnabled from a UIButton, so without this one a click on
            // the icon would throw.
            g.AddComponent<UIButton>();
            clicks[g] = icon.onClick;
        }
        // Hidden only after all its children are wired, and shown again by the ShopButton, which
        // sits outside the shop.
        shop.gameObject.SetActive(false);
        button("ShopButton", game.OpenShop);

        JoystickController joystick = add<JoystickController>("Joystick");
        // Center and thumb start at (-5, -3), and the radius point sits 2 to the right at (-3,
        // -3).
        joystick.center = add("JoystickCenter", joystick, -5, -3).transform;
        joystick.radius = add("JoystickRadius", joystick, -3, -3).transform;
        joystick.thumb = add("JoystickThumb", joystick, -5, -3);

        WeaponsAmmoLabels labels = add<WeaponsAmmoLabels>("AmmoLabels");
        labels.shotgunLabel = add<UILabel>("ShotgunAmmo", labels);
        labels.rocketLauncherLabel = add<UILabel>("RocketLauncherAmmo", labels);

        // Builds Mob1 to Mob3, each with a DamageManager linked to its own Mob.
        for (int i = 1; i <= 3; i++)
        {
            Mob mob = add<Mob>("Mob" + i);
            mob.gameObject.AddComponent<DamageManager>().mob = mob;
        }
    }
}
