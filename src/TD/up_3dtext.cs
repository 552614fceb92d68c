/*
 * Sets the colour and the text of a 3D TextMesh label in one call.
 */
using UnityEngine;

public class up_3dtext : MonoBehaviour {
    [SerializeField] TextMesh Text;

	public void NEW(string nr, Color ys)
    {
        Text.color = ys;
        Text.text = nr;
    }
}
