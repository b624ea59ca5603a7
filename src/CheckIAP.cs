/*
 * On a pack button: when enabled, hides the button if its product was bought.
 */
using UnityEngine;

public class CheckIAP : MonoBehaviour
{
    public string productId;

    void OnEnable()
    {
        if (SingletonMono<DataManager>.I.saveData.iapPurchased.ContainsKey(productId))
        {
            gameObject.SetActive(false);
        }
    }
}
