/*
 * Keeps a static instance and creates confirmation dialogs from a prefab, giving each a label key
 * and a result listener.
 */
using UnityEngine;

public class UI : MonoBehaviour {

    public GameObject confirmationPrefab;
    public static UI instance;


	// Use this for initialization
	void Start () {
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Confirmation(Confirmation.OnConfirmationResult resultListener, string labelKey) {
        GameObject confirmation = Instantiate(confirmationPrefab) as GameObject;
        confirmation.GetComponent<Confirmation>().init(labelKey, resultListener);
        // Setting transform.parent keeps the world scale, so the local scale is reset to 1
        // afterwards.
        confirmation.transform.parent = transform;             
        confirmation.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

}
