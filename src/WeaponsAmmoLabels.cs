/*
 * Each frame, copies the shotgun and rocket launcher ammo counts from GameWeapons.instance into
 * their labels.
 */
using UnityEngine;

public class WeaponsAmmoLabels : MonoBehaviour {

    public UILabel shotgunLabel;
    public UILabel rocketLauncherLabel;

	// Update is called once per frame
	void Update () {
        shotgunLabel.text = GameWeapons.instance.getShotgun().Ammo.ToString();
        rocketLauncherLabel.text = GameWeapons.instance.getRocketLauncher().Ammo.ToString();
	}
}
