/*
 * Moves a 3D text upward at speed units per second. On enable, it copies camera_1's rotation and
 * this object's position.
 */
using UnityEngine;

public class upleve_texiao : MonoBehaviour {
    public Transform text3d;
    public float speed;

    void Update () {
        text3d.Translate(Vector3.up * Time.deltaTime * speed);
    }
    private void OnEnable()
    {
        text3d.rotation = GameData.gamedata.camera_1.transform.rotation;
        text3d.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }
}
