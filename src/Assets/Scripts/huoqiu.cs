/*
 * Every fifth frame, flips the sprite vertically and switches the scale between 1 and 1.2, so the
 * object flickers and pulses.
 */
using UnityEngine;
using UnityEngine.UI;

public class huoqiu : MonoBehaviour
{
    [SerializeField]
    SpriteRenderer spr;
    private void Update()
    {
        if(Time.frameCount % 5 == 0)
        {
            if(spr.flipY)
            {
                spr.flipY = false;
                this.transform.localScale = new Vector3(1,1,1);
            }
            else
            {
                spr.flipY = true;
                this.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            
        }
    }
}
