/*
 * Spawn button: chuguai stores guaishu on chuguaikou, resets guaishui to 0 and calls
 * chuguai_button_true(false), while button_true changes interactable only when the object is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;
public class Button_chuguai : MonoBehaviour {
	public CHUGUAIKOU chuguaikou;
	Button button;
	void Start() {
		button = GetComponent<Button>();
	}
	public void chuguai(int guaishu) {
		chuguaikou.guaishu = guaishu;
		chuguaikou.guaishui = 0;
		chuguaikou.chuguai_button_true(false);
	}
	public void button_true(bool open) {
		if (gameObject.activeInHierarchy) {
			button.interactable = open;
		}
	}
}
