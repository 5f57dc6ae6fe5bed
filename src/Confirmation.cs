using UnityEngine;

public class Confirmation : MonoBehaviour {

    public delegate void OnConfirmationResult(bool result);

    protected OnConfirmationResult listener;

    public void init(string labelKey, OnConfirmationResult listener) {
        // The label is on this GameObject, so a copied prefab needs no reference fixing.
        GetComponent<UILabel>().text = Localization.Get(labelKey);
        this.listener = listener;
    }

    public void OnYesClicked() {
        onResult(true);
    }

    public void OnNoClicked() {
        onResult(false);
    }

    protected void onResult(bool result) {
        listener(result);
        Destroy(gameObject);
    }
}
