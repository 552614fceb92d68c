using UnityEngine;

//陨石:合成特效的主特效
public class yunshi : MonoBehaviour
{
}
