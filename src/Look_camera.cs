using UnityEngine;

public class Look_camera : MonoBehaviour {

	// Update is called once per frame
	void Update () {

        // Re-aims every frame so the forward axis keeps facing camera_1.
        transform.LookAt(GameData.gamedata.camera_1.transform);
	}
}
