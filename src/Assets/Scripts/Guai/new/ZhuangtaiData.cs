/*
 * Plain holders for status and summon values. The qc method on du and the qk method on
 * longjuanfeng zero every field, and qc also drops the tower reference.
 */
using UnityEngine;
//状态
public class du
{
    public TaData tadata;
    public float du_time;
    public int du_sh;
    
    public du() { }

    public void qc() {
        tadata = null;
        du_time = 0;
        du_sh = 0;
    }
}

//冰霜
public class bing
{
    public float bing_time;
    public float bing_sh;
    public float sh_xishu;
    public bing() { }
}

//龙卷风
public class longjuanfeng {
    public int jilv;
    public float fanwei;
    public int gd_sh;
    public float xishu_sh;
    public longjuanfeng() { }

    public void qk() {
        //关键是为0
        jilv = 0;
        fanwei = 0;
        gd_sh = 0;
        xishu_sh = 0 ;
    }
}

public class yuansu_zhaohuan
{
    public int time;
    public TaData tadata;
    public ShuXing shuxing;
    public float gongji;
    public float gongsu;
    public int fanwei;
    public int sh;
    /// <summary>
    /// Parameter order differs from field order, so callers must pass gongsu, fanwei, gongji, time,
    /// then sh.
    /// </summary>
    public yuansu_zhaohuan(TaData ta, ShuXing sx, float gs ,int fw, float gj, int t, int s) {
        tadata = ta;
        shuxing = sx;
        gongji = gj;
        gongsu = gs;
        fanwei = fw;
        time = t;
        sh = s;
    }
}
