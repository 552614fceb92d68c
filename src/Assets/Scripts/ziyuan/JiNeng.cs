/*
 * Holds one skill and the TaData it acts on. set_jineng stores both, and zhudong activates the
 * skill. The 乾坤 skills flip texiao_huihuo_IS and then apply xiaoguo with 更换技能启动, while the 土豪
 * skills call zd_tuhao. set_jineng must run before zhudong, because zhudong reads tadata.
 */
using System;
using UnityEngine;

[Serializable]//技能系统
public partial class JiNeng
{
    [SerializeField]
    private jineng now_JINENG;
    /// <summary>
    /// Unity does not serialize this field, so only set_jineng fills it.
    /// </summary>
    TaData tadata;
    //也可以分别设置字段类型为int ,float ,bool然后分别赋值
    private int[] jineng_int;
    private float[] jineng_float;
    private bool jineng_bool;


    public int[] INT
    {
        set
        {
            jineng_int = value;
        }
        get
        {
            return jineng_int;
        }
    }
    public float[] FLOAT
    {
        set
        {
            jineng_float = value;
        }
        get
        {
            return jineng_float;
        }
    }
    public bool BOOL
    {
        set
        {
            jineng_bool = value;
        }
        get
        {
            return jineng_bool;
        }
    }
    public void set_jineng(jineng jn, TaData ta)
    {
        now_JINENG = jn;
        tadata = ta;
    }
    public jineng get_jineng
    {
        get
        {
            return now_JINENG;
        }
    }
    Game_xkj game_xkj
    {
        get
        {
            return GameData.gamedata.game_xkj;
        }
    }
    public void zhudong()
    {
        switch (now_JINENG)
        {
            case jineng.乾坤1:
            case jineng.乾坤2:
            case jineng.乾坤3:
                // Each activation flips the flag, so activating twice returns it to its starting
                // value.
                if (tadata.texiao_huihuo_IS)
                {
                    tadata.texiao_huihuo_IS = false;
                }
                else
                {
                    tadata.texiao_huihuo_IS = true;
                }
                xiaoguo(tadata, JN_SY.更换技能启动);
                break;

            case jineng.土豪1:
            case jineng.土豪2:
            case jineng.土豪3:
                zd_tuhao();
                break;
        }
        // This runs after every activation, even for skills that match no case.
        tadata.NEW();

    }
}
