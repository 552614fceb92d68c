/*
 * Deactivates its GameObject at start on every platform except Android and iPhone.
 */
using UnityEngine;

public class PcDuan : MonoBehaviour
{
    void Start()
    {
        if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
        {
            gameObject.SetActive(false);
        }
    }
}
