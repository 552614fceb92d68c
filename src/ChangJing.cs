using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 场景表(Build Settings): 按编号建出每个场景的物体, 检视面板的值取自 Data/
/// </summary>
public static class ChangJing
{
    [RuntimeInitializeOnLoadMethod]
    static void zhuce()
    {
        SceneManager.AddScene(0, "landing", landing_changjing);
        SceneManager.AddScene(1, "GameStart", GameStart_changjing);
    }

    static void landing_changjing()
    {
        landing l = zujian<landing>(null, "landing");
        shuju(l, "landing");
        l.siyinbaohu.isOn = false;
        l.siyinbaohu.onValueChanged.AddListener(b => l.siyin_text());
        l.gg.gameObject.SetActive(false);
        l.SDK_START.SetActive(false);
        l.siyinbaohu_sansuo.SetActive(false);
        zujian<Text>(l.exit_win.transform, "tishi").text = "确定退出游戏吗?";
        l.exit_win.SetActive(false);
        l.text_jcdcl.transform.SetParent(l.win_jcdcl.transform);
        l.win_jcdcl.SetActive(false);
    }

    static void GameStart_changjing()
    {
        yuzhi = new GameObject("yuzhi").transform;
        yuzhi.gameObject.SetActive(false);
        GameStart g = zujian<GameStart>(null, "GameStart");
        shuju(g, "GameStart");
        g.banben_text.name = "游戏版本_Text";
        zujian<Text>(null, "test_jiqima_text");
        gua<user_luru>(g, "luru_name").gameObject.SetActive(false);
        zujian<user_name_text>(null, "user_name_text");
        zujian<Text>(g.exit_win.transform, "tishi").text = "确定退出游戏吗?";
        g.exit_win.SetActive(false);
        g.queding.transform.SetParent(((GameObject)ziduan(g.shezhi, "new_game_windows")).transform);
        ((GameObject)ziduan(g.shezhi, "new_game_windows")).SetActive(false);
        g.tishi.gameObject.SetActive(false);
        ((Component)ziduan(g, "gg")).gameObject.SetActive(false);
        g.pxb.gameObject.SetActive(false);
        g.jiqinglianjie_ui.SetActive(false);
        shuju(g.zhanji, "ZhanJi");
        moban<zhanjirenwu>(g.zhanji, "zhanji_renwu_ui");
        ((GameObject)ziduan(g.zhanji, "zhanji_windows")).SetActive(false);
        g.zhanji.g_button_you.gameObject.AddComponent<Text>();
        UnityEngine.Object.Destroy(g.zhanji.jd.gameObject);
        g.zhanji.jd = null;
        huiyuan hy = (huiyuan)ziduan(g.youbian, "hy");
        foreach (Button b in new[] { hy.zuo_button, hy.you_button, hy.jl_button })
        {
            b.gameObject.AddComponent<Text>();
        }
        zujian<LiBao>(null, "LiBao");
        zujian<guanyu_libao>(null, "guanyu_libao").gameObject.SetActive(false);
        shuju(zujian<XiaoTiShi>(null, "XiaoTiShi"), "XiaoTiShi");
        shuju(zujian<game.IS_PAY>(null, "IS_PAY"), "IS_PAY");
        zujian<zb>(null, "zb");
        shuju(zujian<GGZB>(null, "GGZB"), "GGZB").gameObject.AddComponent<Button>();
        zujian<test_GG>(null, "test_GG");
        shuju(zujian<Level_max>(null, "Level_max"), "Level_max");
        zujian<lianjie_ing_logo>(null, "lianjie_ing_logo");
        shuju(zujian<youbian_logo>(null, "youbian_logo"), "youbian_logo");
        zujian<android_quanxian>(null, "android_quanxian");
        keji_changjing(g);
    }

    /// <summary>
    /// 主菜单的科技树(KEJISHU, 每行一个 KeYan)与星科技(xingkeji)
    /// </summary>
    static void keji_changjing(GameStart g)
    {
        KEJISHU kjs = zujian<KEJISHU>(null, "KEJISHU");
        shuju(kjs, "KEJISHU");
        GameObject kuang = (GameObject)ziduan(kjs, "kejikuang");
        ((Component)ziduan(kjs, "keji_fl")).transform.SetParent(kuang.transform);
        ((Component)ziduan(kjs, "sc_lujing")).transform.SetParent(kuang.transform);
        ((Component)ziduan(kjs, "hqbz_dow")).transform.SetParent(((GameObject)ziduan(kjs, "hqbz_dow_obj")).transform);
        List<Image> fl = new List<Image>();
        List<Text> hqbz = new List<Text>();
        foreach (TA_FL f in Enum.GetValues(typeof(TA_FL)))
        {
            fl.Add(zujian<Image>(kuang.transform, f.ToString()));
            hqbz.Add(zujian<Text>(fl[fl.Count - 1].transform, "hqbz"));
        }
        hqbz.Add(zujian<Text>(kuang.transform, "hqbz"));//第14个分类没有塔类
        hqbz[hqbz.Count - 1].gameObject.SetActive(false);
        ziduan(kjs, "button_fl", fl);
        ziduan(kjs, "hqbz_text", hqbz);
        //科研条预制体
        KeYan ky = moban<KeYan>(kjs, "kejitiao");
        List<Image> dengji = new List<Image>();
        for (int i = 0; i < 5; i++)
        {
            dengji.Add(zujian<Image>(ky.transform, "dengji"));
        }
        ziduan(ky, "UI_dengji", dengji);
        ziduan(ky, "ziyuan_huobi_keyanbi", new Sprite { name = "银币" });
        ziduan(ky, "ziyuan_huobi_gamebi", new Sprite { name = "金币" });
        kuang.SetActive(false);

        xingkeji x = g.xkj;
        shuju(x, "xingkeji");
        x.xkj_ui = new List<xkj_kjui>();
        UnityEngine.Object.Destroy(x.jiaodian.gameObject);
        x.jiaodian = null;
        x.xkj_ye = new Image[2];
        x.xkj_ye_text = new Text[2];
        for (int i = 0; i < 2; i++)
        {
            x.xkj_ye[i] = zujian<Image>(x.transform, "xkj_ye");
            x.xkj_ye_text[i] = zujian<Text>(x.xkj_ye[i].transform, "text");
            x.xkj_ye_text[i].text = (i + 1).ToString();
        }
        //两个科技框(第二个要先研究"增加星科技页"), 框里是星科技节点
        xkj_kuang[] kuang2 = { zujian<xkj_kuang>(x.lujing, "xkj_kuang"), zujian<xkj_kuang>(x.lujing, "xkj_kuang") };
        kuang2[0].biaoti = "属性强化";
        kuang2[0].keji_suo = string.Empty;
        kuang2[1].biaoti = "属性针对";
        kuang2[1].keji_suo = "增加星科技页";
        zujian<Text>(kuang2[1].suo.transform, "tishi").text = "未解锁 (需研究：增加星科技页)";
        for (int i = 0; i < x.XKJ.Length; i++)
        {
            xkj_kjui j = zujian<xkj_kjui>(kuang2[i < 2 ? 0 : 1].transform, x.XKJ[i].xkj_name);
            j.xkj_no = i;
            j.xian = new Image[] { zujian<Image>(j.transform, "xian") };
        }
    }


    /// <summary>
    /// 预制体: 放在不激活的物体下, 复制出来的才会活
    /// </summary>
    static Transform yuzhi;

    /// <summary>
    /// 给组件的物体字段(空白物体)挂上组件T, 补上T空着的字段
    /// </summary>
    static T gua<T>(Component c, string ming) where T : Component
    {
        GameObject obj = (GameObject)ziduan(c, ming);
        T t = obj.AddComponent<T>();
        tianchong(t, new List<Type> { typeof(T) });
        return t;
    }

    /// <summary>
    /// 字段换成预制体: 新建带组件T的预制体, 原来的空白物体去掉
    /// </summary>
    static T moban<T>(Component c, string ming) where T : Component
    {
        T t = zujian<T>(yuzhi, ming);
        FieldInfo f = c.GetType().GetField(ming, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        UnityEngine.Object.Destroy(f.GetValue(c) as GameObject ?? ((Component)f.GetValue(c)).gameObject);
        f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)t.gameObject : t);
        return t;
    }

    static object ziduan(object o, string ming)
    {
        return o.GetType().GetField(ming, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
    }

    static void ziduan(object o, string ming, object zhi)
    {
        o.GetType().GetField(ming, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, zhi);
    }

    /// <summary>
    /// 新建物体挂上组件, 空着的界面字段补上空白物体
    /// </summary>
    public static T zujian<T>(Transform fu, string ming) where T : Component
    {
        return (T)zujian(typeof(T), fu, ming, new List<Type>());
    }

    static Component zujian(Type lei, Transform fu, string ming, List<Type> lian)
    {
        GameObject obj = new GameObject(ming);
        if (fu != null)
        {
            obj.transform.SetParent(fu);
        }
        if (lei == typeof(Transform) || lei == typeof(RectTransform))
        {
            return obj.transform;
        }
        Component c = obj.AddComponent(lei);
        lian.Add(lei);
        tianchong(c, lian);
        lian.Remove(lei);
        return c;
    }

    static void tianchong(Component c, List<Type> lian)
    {
        Type lei = c.GetType();
        for (Type t = lei; t != null && t.Assembly == lei.Assembly; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(c) != null)
                {
                    continue;
                }
                if (f.FieldType == typeof(GameObject))
                {
                    f.SetValue(c, zujian(typeof(Transform), c.transform, f.Name, lian).gameObject);
                }
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && !lian.Contains(f.FieldType))
                {
                    f.SetValue(c, zujian(f.FieldType, c.transform, f.Name, lian));
                }
            }
        }
    }

    /// <summary>
    /// 检视面板的值: Data/名字.json
    /// </summary>
    public static T shuju<T>(T mubiao, string ming)
    {
        JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", ming + ".json")), mubiao);
        return mubiao;
    }
}
