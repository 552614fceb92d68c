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
        zujian<GameStart>(null, "GameStart");
        keji_changjing(UnityEngine.Object.FindObjectOfType<GameStart>());
    }

    /// <summary>
    /// 主菜单的科技树(KEJISHU, 每行一个 KeYan)与星科技(xingkeji)
    /// </summary>
    static void keji_changjing(GameStart g)
    {
        KEJISHU kjs = zujian<KEJISHU>(null, "KEJISHU");
        shuju(kjs, "KEJISHU");
        GameObject kuang = (GameObject)ziduan(kjs, "kejikuang").GetValue(kjs);
        ((Component)ziduan(kjs, "keji_fl").GetValue(kjs)).transform.SetParent(kuang.transform);
        ((Component)ziduan(kjs, "sc_lujing").GetValue(kjs)).transform.SetParent(kuang.transform);
        ((Component)ziduan(kjs, "hqbz_dow").GetValue(kjs)).transform.SetParent(((GameObject)ziduan(kjs, "hqbz_dow_obj").GetValue(kjs)).transform);
        List<Image> fl = new List<Image>();
        List<Text> hqbz = new List<Text>();
        foreach (TA_FL f in Enum.GetValues(typeof(TA_FL)))
        {
            fl.Add(zujian<Image>(kuang.transform, f.ToString()));
            hqbz.Add(zujian<Text>(fl[fl.Count - 1].transform, "hqbz"));
        }
        hqbz.Add(zujian<Text>(kuang.transform, "hqbz"));//第14个分类没有塔类
        hqbz[hqbz.Count - 1].gameObject.SetActive(false);
        ziduan(kjs, "button_fl").SetValue(kjs, fl);
        ziduan(kjs, "hqbz_text").SetValue(kjs, hqbz);
        //科研条预制体
        KeYan ky = zujian<KeYan>(Player.CreatePrefab("KeYan").transform, "kejitiao");
        List<Image> dengji = new List<Image>();
        for (int i = 0; i < 5; i++)
        {
            dengji.Add(zujian<Image>(ky.transform, "dengji"));
        }
        ziduan(ky, "UI_dengji").SetValue(ky, dengji);
        ziduan(ky, "ziyuan_huobi_keyanbi").SetValue(ky, new Sprite { name = "银币" });
        ziduan(ky, "ziyuan_huobi_gamebi").SetValue(ky, new Sprite { name = "金币" });
        UnityEngine.Object.Destroy((GameObject)ziduan(kjs, "kejitiao").GetValue(kjs));
        ziduan(kjs, "kejitiao").SetValue(kjs, ky.gameObject);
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

    static FieldInfo ziduan(object mubiao, string ming)
    {
        return mubiao.GetType().GetField(ming, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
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
        lian.Remove(lei);
        return c;
    }

    /// <summary>
    /// 检视面板的值: Data/名字.json
    /// </summary>
    public static void shuju(object mubiao, string ming)
    {
        JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", ming + ".json")), mubiao);
    }
}
