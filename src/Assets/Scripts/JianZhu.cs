/*
 * Awards combination skills to the towers on a building's slots. pp clears every slot's extra
 * skills, then tests each zuhe from the list chosen by slot count. A zuhe matches when every slot
 * holds a TaData whose ta_fl claims a distinct tj entry and the first slot-count entries are all
 * claimed. The lowest tower level among the slots, from 1 to 3, selects which entry of each jl_
 * array is copied into every tower's sueiji. Because each award clears sueiji first, a later
 * matching zuhe replaces an earlier one's skills.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One combination: tj lists the required tower categories, and each jl_ array holds reward skill
/// templates indexed by level minus one.
/// </summary>
[System.Serializable]
public class zuhe
{
    public string zuhe_name;
    public TA_FL[] tj;
    public JiNeng[] jl_1;
    public JiNeng[] jl_2;
    public JiNeng[] jl_3;
    public JiNeng[] jl_4;
    public JiNeng[] jl_5;
}

public class JianZhu : MonoBehaviour
{
    [SerializeField]
    private DIJI[] diji;
    public YIdong_ta yinqin;

    /// <summary>
    /// Only slot counts of 1, 2, 4 and 6 have a list; any other count gives null.
    /// </summary>
    public List<zuhe> zuhe
    {
        get
        {
            List<zuhe> z = null;
            switch (diji.Length)
            {
                case 1:z = GameData.gamedata.gamezuhe.zuhe_1; break;
                case 2:z = GameData.gamedata.gamezuhe.zuhe_2; break;
                case 4:z = GameData.gamedata.gamezuhe.zuhe_4; break;
                case 6:z = GameData.gamedata.gamezuhe.zuhe_6; break;
            }
            return z; 
        }
    }

    public DIJI[] get_diji => diji;

    class ppb
    {
        /// <summary>
        /// One flag per tj entry, up to six, set once a tower claims that entry so no two towers
        /// share it.
        /// </summary>
        public bool[] pb = new bool[6];
    }

    public void pp()
    {
        del_jineng();
        for (int i = 0; i < zuhe.Count; i++)
        {
            pp_zuhe(zuhe[i]);
        }
    }

    void pp_zuhe(zuhe zh)
    {
        ppb ppb = new ppb();
        for (int i = 0;i < diji.Length; i++)
        {
            if (diji[i].tadata)
            {
                if (!ta_pp(diji[i].tadata, ppb, zh)) { return; }
            }else { return; }
        }
        // Example: with two slots, tj {A, B}, tower A at level 2 and tower B at level 3 set both
        // flags. The level is then 2, so jiangli(1) hands out entry 1 of each jl_ array.
        int level = diji[0].tadata.ta_lv;
        for(int i = 0;i < diji.Length; i++)
        {
            // Every flag among the first slot-count tj entries must be set; tj entries beyond that
            // count are ignored.
            if (!ppb.pb[i])
            {
                return;
            }
            if(diji[i].tadata.ta_lv < level)
            {
                level = diji[i].tadata.ta_lv;
            }
        }
        // Levels outside 1 to 3 award nothing.
        switch (level)
        {
            case 1:jiangli(0, zh); break;
            case 2:jiangli(1, zh); break;
            case 3:jiangli(2, zh);break;
        }
    }

    bool ta_pp(TaData tadata,ppb ppb,zuhe zh)
    {
        bool b = false;
        // Claims the first unclaimed tj entry of the same category, so two towers of one category
        // need two such entries.
        for (int i = 0; i < zh.tj.Length; i++)
        {
            if(tadata.ta_fl == zh.tj[i])
            {
                if (!ppb.pb[i])
                {
                    b = true;
                    ppb.pb[i] = true;
                    break;
                }
            }
        }

        return b;
    }

    void jiangli(int j,zuhe zh)
    {
        for(int i = 0; i < diji.Length; i++)
        {
            if (diji[i].tadata)
            {
                diji[i].tadata.sueiji.Clear();
                // Each jl_ array adds a skill only if it has an entry for this level, and the
                // JiNeng is built fresh per tower from that template.
                if (j < zh.jl_1.Length)
                {
                    JiNeng jineng = new JiNeng();
                    jineng.set_jineng(zh.jl_1[j].get_jineng, diji[i].tadata);
                    diji[i].tadata.sueiji.Add(jineng);
                }
                if (j < zh.jl_2.Length)
                {
                    JiNeng jineng = new JiNeng();
                    jineng.set_jineng(zh.jl_2[j].get_jineng, diji[i].tadata);
                    diji[i].tadata.sueiji.Add(jineng);
                }
                if (j < zh.jl_3.Length)
                {
                    JiNeng jineng = new JiNeng();
                    jineng.set_jineng(zh.jl_3[j].get_jineng, diji[i].tadata);
                    diji[i].tadata.sueiji.Add(jineng);
                }
                if (j < zh.jl_4.Length)
                {
                    JiNeng jineng = new JiNeng();
                    jineng.set_jineng(zh.jl_4[j].get_jineng, diji[i].tadata);
                    diji[i].tadata.sueiji.Add(jineng);
                }
                if (j < zh.jl_5.Length)
                {
                    JiNeng jineng = new JiNeng();
                    jineng.set_jineng(zh.jl_5[j].get_jineng, diji[i].tadata);
                    diji[i].tadata.sueiji.Add(jineng);
                }

                diji[i].tadata.NEW();
            }
        }

        // Spawns one floating up_3dtext effect per matched combination, showing its name in
        // yellow.
        GameObject g = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[20], transform.position, transform.rotation);
        g.GetComponent<up_3dtext>().NEW( zh.zuhe_name, Color.yellow);
    }

    /// <summary>
    /// Runs before matching so that slots which no longer form a combination lose their old skills.
    /// </summary>
    void del_jineng()
    {
        for (int i = 0; i < diji.Length; i++)
        {
            if (diji[i].tadata)
            {
                diji[i].tadata.sueiji.Clear();
                diji[i].tadata.NEW();
            }
        }
    }
}
