using UnityEngine;

public class Mob : MonoBehaviour {

    public int health = 100;

    public void onHit(int damage) {
        // A mob already dead is not counted again.
        if (health <= 0)
            return;

        health -= damage;

        if (health <= 0) {
            Stats.ENEMIES_KILLED++;
            Destroy(gameObject);
        }
    }
}
