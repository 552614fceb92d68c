/*
 * Makes the object pulse: its scale changes by sudu per second and reverses once scale x leaves
 * the range 1 ± dx. IS_zy starts false, so the object shrinks first.
 */
using UnityEngine;

public class youbian_logo : MonoBehaviour
{
    [SerializeField]
    private float dx;
    [SerializeField]
    private Vector3 sudu;
    private bool IS_zy;
    private void Start()
    {

    }

    private void Update()
    {
        if (transform.localScale.x > 1f + dx)
            IS_zy = false;
        else if (transform.localScale.x < 1f - dx)
            IS_zy = true;
        if (IS_zy == true)
            transform.localScale += sudu * Time.deltaTime;
        else
            transform.localScale -= sudu * Time.deltaTime;
    }
}
