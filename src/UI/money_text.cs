/*
 * Floating text that copies camera_1's rotation each frame so it faces the camera, and moves
 * up_sdeep units per second along its own y axis.
 */
using UnityEngine;

public class money_text : MonoBehaviour
{
    Camera zhu_camera;
    public int up_sdeep;
    private void Start()
    {
        zhu_camera = GameData.gamedata.camera_1;
    }
    private void Update()
    {
        transform.rotation = zhu_camera.transform.rotation;//面向镜头
        transform.Translate(0, Time.deltaTime * up_sdeep, 0);//上升
    }
}
