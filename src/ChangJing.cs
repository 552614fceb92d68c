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
