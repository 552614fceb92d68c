/*
 * Sets the X and Y scale of the referenced child transform and sets its Z scale to 0.
 */
using UnityEngine;

public class texiao_daxiao : MonoBehaviour
{
    [SerializeField]
    Transform tx;
    public void tx_new(float x, float y)
    {
        tx.localScale = new Vector3(x, y,0);
    }
}
