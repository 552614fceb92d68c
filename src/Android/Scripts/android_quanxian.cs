/*
 * Asks for microphone permission at start and, while it is still refused, keeps a
 * PermissionsRationaleDialog component on a holder object on every GUI pass. Once permission is
 * granted, the holder is destroyed.
 */
using UnityEngine;
using UnityEngine.Android;

public class android_quanxian : MonoBehaviour
{
    GameObject dialog = null;

    void Start()
    {
        if (!Permission.HasUserAuthorizedPermission(Permission.Microphone))
        {
            Permission.RequestUserPermission(Permission.Microphone);
            dialog = new GameObject();
        }
    }
    
    void OnGUI()
    {
        if (!Permission.HasUserAuthorizedPermission(Permission.Microphone))
        {
            if (dialog.GetComponent<PermissionsRationaleDialog>() == null)
                dialog.AddComponent<PermissionsRationaleDialog>();
        }
        else if (dialog != null)
        {
            Destroy(dialog);
        }
    }
}
