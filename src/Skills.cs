/*
 * Builds the fixed table of four skills keyed by the id constants, each ammo skill tied to its
 * weapon's launcher skill, so ammo bought through either skill reaches the same launcher.
 */
using System.Collections.Generic;

public class Skills {

    public const string SHOTGUN = "SHOTGUN";
    public const string ROCKET_LAUNCHER = "ROCKET_LAUNCHER";
    public const string SHOTGUN_AMMO = "SHOTGUN_AMMO";
    public const string ROCKET_LAUNCHER_AMMO = "ROCKET_LAUNCHER_AMMO";

    protected Dictionary<string, Skill> skills = new Dictionary<string, Skill>();

    public Skills() {
        // Level 1 of a weapon skill buys the weapon.
        LauncherSkill shotgun = new LauncherSkill(SHOTGUN, 500);
        LauncherSkill rocketLauncher = new LauncherSkill(ROCKET_LAUNCHER, 800);
        skills.Add(SHOTGUN, shotgun);
        skills.Add(ROCKET_LAUNCHER, rocketLauncher);
        // Shotgun packs: 20 for 100 and 50 for 200.
        skills.Add(SHOTGUN_AMMO, new AmmoSkill(shotgun, 20, 100, 50, 200));
        skills.Add(ROCKET_LAUNCHER_AMMO, new AmmoSkill(rocketLauncher, 5, 150, 15, 400));
    }

    /// <summary>
    /// An unknown id throws KeyNotFoundException.
    /// </summary>
    public Skill getSkill(string id) {
        return skills[id];
    }
}
