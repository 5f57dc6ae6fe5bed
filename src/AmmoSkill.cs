// Sells two packs of ammo for its weapon.
public class AmmoSkill : WeaponSkill, IAmmoSkill {

    // The skill that buys the weapon, which also finds its launcher.
    public LauncherSkill weaponSkill;

    public int quantity1, price1, quantity2, price2;

    public AmmoSkill(LauncherSkill weaponSkill, int quantity1, int price1, int quantity2, int price2) : base(0, 0, 0) {
        this.weaponSkill = weaponSkill;
        this.quantity1 = quantity1;
        this.price1 = price1;
        this.quantity2 = quantity2;
        this.price2 = price2;
    }

    public override WeaponLauncher getWeapon() {
        return weaponSkill.getWeapon();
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
