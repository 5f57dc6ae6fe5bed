// Stand-in for the weapon package's launcher, which can't be had here: only its ammo.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
    public int Ammo;
}
