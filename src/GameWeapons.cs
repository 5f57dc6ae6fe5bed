/*
 * Holds the two launchers the scene wires in and publishes itself as instance in Start, so skills
 * reach the launchers only after the level's first frame.
 */
using UnityEngine;

public class GameWeapons : MonoBehaviour {

    public static GameWeapons instance;

    public WeaponLauncher shotgun;
    public WeaponLauncher rocketLauncher;

	void Start () {
        instance = this;
	}

    public WeaponLauncher getShotgun() {
        return shotgun;
    }

    public WeaponLauncher getRocketLauncher() {
        return rocketLauncher;
    }
}
