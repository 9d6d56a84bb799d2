/*
 * Button that asks storeMain on mainGameObject to restore all purchases when clicked.
 */
using UnityEngine;

public class restorePurchase : MonoBehaviour {
    public storeMain sm;

    void Start () {
        sm = GameObject.Find("mainGameObject").GetComponent<storeMain>();
    }

    void OnClick () {
        sm.restoreAllItems();
    }
}
