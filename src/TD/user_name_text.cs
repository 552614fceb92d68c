/*
 * Copies the saved user name into the label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class user_name_text : MonoBehaviour {
    [SerializeField] Text t;

	void Update () {
        t.text = TD_static.static_GAMEDATASAVE.user_name;
	}
}
