/*
 * Button that, on click, passes its productId to storeMain.buyItem with a money amount of zero and
 * no ad removal.
 */
using UnityEngine;

public class buyFromMarket : MonoBehaviour {
    public storeMain sm;
    public string productId;
   
    void Start () {
        sm = GameObject.Find("mainGameObject").GetComponent<storeMain>();
    }

    void OnClick () {
        sm.buyItem(productId, 0, false);
    }
}
