/*
 * Shows or hides its own GameObject once at startup, according to the inspector flag is_tysdk.
 */
using UnityEngine;
namespace game
{
    public class IS_PAY : MonoBehaviour
    {
        public bool is_tysdk;

        // Use this for initialization
        void Start()
        {
            if (is_tysdk)
            {
                this.gameObject.SetActive(true);
            }
            else
            {
                this.gameObject.SetActive(false);
            }

        }
    }
}
