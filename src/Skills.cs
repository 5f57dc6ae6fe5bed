using System.Collections.Generic;

public class Skills {

    public const string SHOTGUN = "SHOTGUN";
    public const string ROCKET_LAUNCHER = "ROCKET_LAUNCHER";
    public const string SHOTGUN_AMMO = "SHOTGUN_AMMO";
    public const string ROCKET_LAUNCHER_AMMO = "ROCKET_LAUNCHER_AMMO";

    protected Dictionary<string, Skill> skills = new Dictionary<string, Skill>();

    public Skills() {
        // Level 1 of a weapon skill buys the weapon.
        skills.Add(SHOTGUN, new LauncherSkill(SHOTGUN, 500));
        skills.Add(ROCKET_LAUNCHER, new LauncherSkill(ROCKET_LAUNCHER, 800));
        skills.Add(SHOTGUN_AMMO, new AmmoSkill(SHOTGUN, 20, 100, 50, 200));
        skills.Add(ROCKET_LAUNCHER_AMMO, new AmmoSkill(ROCKET_LAUNCHER, 5, 150, 15, 400));
    }

    public Skill getSkill(string id) {
        return skills[id];
    }
}
