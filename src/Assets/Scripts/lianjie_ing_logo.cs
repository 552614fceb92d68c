/*
 * Spins this object about its local Z axis at a constant 150 degrees per second.
 */
using UnityEngine;

public class lianjie_ing_logo : MonoBehaviour
{
    private Transform tran;

    private void Awake()
    {
        tran = transform;
    }
    private void Update()
    {
        tran.Rotate(Vector3.forward*Time.deltaTime*150f);
    }
}
