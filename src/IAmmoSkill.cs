/// <summary>
/// Prices and sizes of the two packs an ammo skill sells.
/// </summary>
public interface IAmmoSkill {

    int getPrice1();
    int getQuantity1();
    int getPrice2();
    int getQuantity2();
}
