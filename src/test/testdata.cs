/*
 * A MonoBehaviour whose Start, Update and click methods have empty bodies.
 */
using UnityEngine;
public class testdata : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void click()
    {

    }
}
