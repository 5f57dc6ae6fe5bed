/*
 * Passes damage received through ApplyDamage on to the linked mob's onHit.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour {

    public Mob mob;



    public void ApplyDamage(int damage) {
        mob.onHit(damage);
    }
}
