/*
 * Base class for skills that also expose the weapon launcher they control.
 */
using UnityEngine;

public abstract class WeaponSkill : Skill {

    public abstract WeaponLauncher getWeapon();

    public WeaponSkill(int maxLevel, int currentLevel, int basePrice) : base(maxLevel, currentLevel, basePrice) {}
}
