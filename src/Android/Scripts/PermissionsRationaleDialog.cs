/*
 * Logs a request for microphone access, asks the user for the microphone permission, then removes
 * this component.
 */
using UnityEngine;
using UnityEngine.Android;

//说明为何需要麦克风权限，并再次申请
public class PermissionsRationaleDialog : MonoBehaviour
{
    void Start()
    {
        Debug.Log("语音功能需要使用麦克风，请允许麦克风权限。");
        Permission.RequestUserPermission(Permission.Microphone);
        Destroy(this);
    }
}
