/*
 * Each call plays the "open" or "close" clip in turn; open records which one played last.
 */
using UnityEngine;

public class Test_button : MonoBehaviour
{
    [SerializeField]
    private Animation test_dh;
    private bool open;
    public void test_button()
    {
        if (open)
        {
            test_dh.Play("close");
            open = false;
        }
        else
        {
            test_dh.Play("open");
            open = true;
        }
    }

}
