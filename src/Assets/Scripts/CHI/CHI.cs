/*
 * Pools scene objects and records what is on the field. chu_GameObject reuses a hidden instance of
 * the requested prefab, falling back to Instantiate and remembering which prefab each new instance
 * came from; shan_GameObject hides an object and, if that origin is known, files it back under its
 * prefab for the next request. The monster, bullet and sound wrappers take objects out through
 * chu_GameObject, and monsters and bullets come back through shan_GameObject, while death effects
 * use their own list. GetComponent lookups are cached per GameObject, and the instance is
 * published in Get_CHI during Awake.
 */
using System.Collections.Generic;
using UnityEngine;

//对象池和场上对象的登记
public class CHI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the latest CHI to wake replaces any earlier one.
    /// </summary>
    public static CHI Get_CHI;
    //场上的怪,塔
    public Dictionary<string, GuaiData> CHI_MapGuaidata = new Dictionary<string, GuaiData>();
    public Dictionary<string, TaData> CHI_Tadata = new Dictionary<string, TaData>();
    public List<TaData> yuansu_tadata = new List<TaData>();
    public List<LuBiao> CHI_LuBiao = new List<LuBiao>();
    //可以再用的死亡效果
    public List<Guai_DIE> CHI_Guai_DIE = new List<Guai_DIE>();

    //GetComponent的缓存
    Dictionary<GameObject, GuaiData> huancun_guai = new Dictionary<GameObject, GuaiData>();
    Dictionary<GameObject, TaData> huancun_ta = new Dictionary<GameObject, TaData>();
    Dictionary<GameObject, LuBiao> huancun_lubiao = new Dictionary<GameObject, LuBiao>();
    //每个预制体的闲置对象
    Dictionary<GameObject, List<GameObject>> xianzhi = new Dictionary<GameObject, List<GameObject>>();
    //对象出自哪个预制体
    Dictionary<GameObject, GameObject> yuzhi = new Dictionary<GameObject, GameObject>();

    void Awake()
    {
        Get_CHI = this;
    }

    public GuaiData GetChi_Guaidata(GameObject obj)
    {
        return huancun(huancun_guai, obj);
    }
    public TaData GetChi_Tadata(GameObject obj)
    {
        return huancun(huancun_ta, obj);
    }
    public LuBiao GetChi_LuBiao(GameObject obj)
    {
        return huancun(huancun_lubiao, obj);
    }
    static T huancun<T>(Dictionary<GameObject, T> zidian, GameObject obj) where T : Component
    {
        T t;
        // !t uses Unity's null check, so a destroyed component is fetched again; a missing one is
        // stored as null and looked up again on every call.
        if (!zidian.TryGetValue(obj, out t) || !t)
        {
            t = obj.GetComponent<T>();
            zidian[obj] = t;
        }
        return t;
    }

    public void ADD_Guaidata(GuaiData guai)
    {
        // Keyed by the instance ID as text, so adding the same monster twice keeps a single entry.
        CHI_MapGuaidata[guai.GetInstanceID().ToString()] = guai;
    }
    public void Remove_Guaidata(GuaiData guai)
    {
        CHI_MapGuaidata.Remove(guai.GetInstanceID().ToString());
    }

    //取出:先用闲置的,没有再生成
    public GameObject chu_GameObject(GameObject chu, Vector3 p1, Quaternion r1)
    {
        List<GameObject> list;
        if (xianzhi.TryGetValue(chu, out list))
        {
            // Pops from the end of the idle list; entries already destroyed are dropped and the
            // next one is tried.
            while (list.Count > 0)
            {
                GameObject obj = list[list.Count - 1];
                list.RemoveAt(list.Count - 1);
                if (obj)
                {
                    obj.transform.position = p1;
                    obj.transform.rotation = r1;
                    obj.SetActive(true);
                    return obj;
                }
            }
        }
        GameObject xin = Instantiate(chu, p1, r1);
        // Recorded so shan_GameObject knows which idle list to return this object to.
        yuzhi[xin] = chu;
        return xin;
    }
    //放回:隐藏后留着再用
    public void shan_GameObject(GameObject shan)
    {
        // The object is hidden even if it did not come from chu_GameObject; such an object is
        // simply not pooled.
        shan.SetActive(false);
        GameObject chu;
        if (!yuzhi.TryGetValue(shan, out chu))
        {
            return;
        }
        List<GameObject> list;
        if (!xianzhi.TryGetValue(chu, out list))
        {
            list = new List<GameObject>();
            xianzhi[chu] = list;
        }
        // Returning an object twice does not list it twice, so it cannot be handed out twice.
        if (!list.Contains(shan))
        {
            list.Add(shan);
        }
    }

    //moxing:GameData.Guai的下标
    public GuaiData Instantiate_GuaiData(int moxing, GameObject guai, Vector3 p1, Quaternion r1)
    {
        // moxing is not used; the prefab alone picks the pool.
        return GetChi_Guaidata(chu_GameObject(guai, p1, r1));
    }
    public void Destroy_GuaiData(GuaiData guai)
    {
        shan_GameObject(guai.gameObject);
    }
    //zidan:GONGJI.GameObject_zidan的下标
    public ZIDAN Instantiate_ZIDAN(int zidan, GameObject chu, Vector3 p1, Quaternion r1)
    {
        return chu_GameObject(chu, p1, r1).GetComponent<ZIDAN>();
    }
    public void Destroy_ZIDAN(ZIDAN zidan)
    {
        shan_GameObject(zidan.gameObject);
    }
    public void Instantiate_Guai_DIE(GameObject chu, Vector3 p1, Quaternion r1, int money)
    {
        Guai_DIE die;
        // A death effect reuses the last entry of CHI_Guai_DIE whatever chu is; chu is only
        // instantiated when that list is empty.
        if (CHI_Guai_DIE.Count > 0)
        {
            die = CHI_Guai_DIE[CHI_Guai_DIE.Count - 1];
            CHI_Guai_DIE.RemoveAt(CHI_Guai_DIE.Count - 1);
            die.transform.position = p1;
            die.transform.rotation = r1;
            die.gameObject.SetActive(true);
        }
        else
        {
            die = Instantiate(chu, p1, r1).GetComponent<Guai_DIE>();
        }
        die.NEW(money);
    }
    //yin:GameSource.audioclip的下标
    public ShengYin Instantiate_ShengYin(int yin, GameObject shengyin)
    {
        // Spawns at the sound prefab's own position and rotation; yin is not used.
        return chu_GameObject(shengyin, shengyin.transform.position, shengyin.transform.rotation).GetComponent<ShengYin>();
    }
}
