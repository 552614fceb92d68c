using UnityEngine;

/// <summary>
/// Holds base stats set in the Inspector; no logic reads them here.
/// </summary>
public class YuanSu : MonoBehaviour
{
    public int jichu_gongji;//基础攻击
    public int jichu_gongsu;//基础攻速度
    public int jichu_fanwei;//基础范围
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
