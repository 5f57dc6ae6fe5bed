// Sells two packs of ammo for its weapon.
public class AmmoSkill : WeaponSkill, IAmmoSkill {

    public string weaponId;

    public int quantity1, price1, quantity2, price2;

    public AmmoSkill(string weaponId, int quantity1, int price1, int quantity2, int price2) : base(0, 0, 0) {
        this.weaponId = weaponId;
        this.quantity1 = quantity1;
        this.price1 = price1;
        this.quantity2 = quantity2;
        this.price2 = price2;
    }

    public override WeaponLauncher getWeapon() {
        return weaponId == Skills.SHOTGUN ? GameWeapons.instance.getShotgun() : GameWeapons.instance.getRocketLauncher();
    }

    // The amount is the quantity of the pack bought.
    public override void applyLevel(int amount) {
        getWeapon().Ammo += amount;
    }

    public int getPrice1() { return price1; }
    public int getQuantity1() { return quantity1; }
    public int getPrice2() { return price2; }
    public int getQuantity2() { return quantity2; }
}
