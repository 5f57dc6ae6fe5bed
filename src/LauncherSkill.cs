// Buys its weapon: level 1 activates the launcher.
public class LauncherSkill : WeaponSkill {

    public string weaponId;

    public LauncherSkill(string weaponId, int price) : base(1, 0, price) {
        this.weaponId = weaponId;
    }

    // The launchers are known only once the level has started.
    public override WeaponLauncher getWeapon() {
        return weaponId == Skills.SHOTGUN ? GameWeapons.instance.getShotgun() : GameWeapons.instance.getRocketLauncher();
    }

    public override void applyLevel(int level) {
        getWeapon().gameObject.SetActive(true);
    }
}
