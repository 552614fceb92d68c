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
