using UnityEngine;

public class Game : MonoBehaviour {

    public static Game instance;

    // The starting money is set by the scene.
    public int money;
    // Seconds survived, not counting pauses.
    public float lifeTime;
    public bool isPaused;

    public Skills skills = new Skills();

    public GameObject shop;

	void Start () {
        instance = this;
	}

	void Update () {
        if (!isPaused)
            lifeTime += Time.deltaTime;
	}

    public void OpenShop() {
        shop.SetActive(true);
        isPaused = true;
        Time.timeScale = 0;
    }

    public void CloseShop() {
        shop.SetActive(false);
        isPaused = false;
        Time.timeScale = 1;
    }
}
