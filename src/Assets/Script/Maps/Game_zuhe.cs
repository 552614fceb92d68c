/*
 * Holds four public zuhe lists on a Unity component.
 */
using System.Collections.Generic;
using UnityEngine;

public class Game_zuhe : MonoBehaviour
{
    public List<zuhe> zuhe_1;
    public List<zuhe> zuhe_2;
    public List<zuhe> zuhe_4;
    public List<zuhe> zuhe_6;
}
