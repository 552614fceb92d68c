/*
 * Spins the object about its z axis at up_speed × 150 degrees per second.
 */
using UnityEngine;

public class money : MonoBehaviour
{
    public int up_speed;
    private void Awake()
    {
    }
    private void Update()
    {
        transform.Rotate(0, 0, Time.deltaTime * up_speed * 150);
    }
}
