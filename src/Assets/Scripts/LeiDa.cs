/*
 * Trigger-volume range tracker for a tower. Colliders on layer 9 that enter or leave the trigger
 * are added to or removed from leida. At the same moment, the tower's ZS_ objects are added to or
 * removed from the matching lists on that object's GuaiData, and yuansu monsters are tracked in
 * yuansu_leida. Chu sizes the volume from tadata.zong_fanwei, and Mubiao_Suoding and HP_zueiduo
 * pick targets from leida. The distance checks also prune entries that are gone, inactive or
 * farther than zong_fanwei / 2 + 20.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeiDa : MonoBehaviour
{
    Transform tran;
    /// <summary>
    /// Must be set before any trigger fires, since the trigger handlers read it without a null
    /// check.
    /// </summary>
    public TaData tadata;
    public List<Collider> leida = new List<Collider>();
    /// <summary>
    /// Current target, kept across calls so it stays locked until it leaves leida or fails the
    /// range check.
    /// </summary>
    Collider Mubiao;
    public List<GuaiData> yuansu_leida = new List<GuaiData>();

    private void Awake()
    {
        tran = transform;
    }

    private void LateUpdate()
    {
        
    }

    public void Chu()
    {
        if (tadata)
        {
            // Uniform scale equal to zong_fanwei, so the trigger volume grows with the tower's
            // range.
            tran.localScale = new Vector3(tadata.zong_fanwei, tadata.zong_fanwei, tadata.zong_fanwei);
        }
    }

    /// <summary>
    /// Returns the collider to attack, or null, and remembers it in Mubiao.
    /// </summary>
    public Collider Mubiao_Suoding()
    {
        if (leida.Count > 0)
        {
            bool b = false;
            // An enemy selected in UI_DIREN overrides every lock mode, but only while it is inside
            // leida.
            if (GameData.gamedata.gamectrl.UI_DIREN.jihuo != null)
            {
                Collider g = get_leida_tage(GameData.gamedata.gamectrl.UI_DIREN.jihuo.gameObject);
                if(g != null)
                {
                    Mubiao = g;
                    b = true;
                }
            }

            if (!b)
            {
                // suoding 3 picks a fresh random target on every call; the other modes keep Mubiao
                // while it is still in leida.
                if (tadata.suoding == 3)
                {
                    Mubiao = leida[Random.Range(0, leida.Count)];
                }
                else if (Mubiao == null || !get_leida_tage(Mubiao))
                {
                    // When the target is lost, mode 1 prefers the first collider whose name before
                    // any '|' is BOSS, mode 2 picks at random, and any other mode takes the oldest
                    // entry.
                    Mubiao = leida[0];
                    if (tadata.suoding == 1)
                    {
                        for (int i = 0; i < leida.Count; i++)
                        {
                            if (leida[i] != null && leida[i].name.Split('|')[0] == "BOSS")
                            {
                                Mubiao = leida[i];
                                break;
                            }
                        }
                    }
                    else if (tadata.suoding == 2)
                    {
                        Mubiao = leida[Random.Range(0, leida.Count)];
                    }
                }
            }             
            // Whatever was chosen must still pass the distance check; a target that fails is also
            // dropped from leida, and the next call picks again.
            if (!guai_juli(Mubiao))
            {  
                Mubiao = null;
            }
            
        }
        else
        {
            Mubiao = null;
        }
        return Mubiao;
    }

    public Collider HP_zueiduo()
    {
        if (leida.Count > 0)
        {
            // Starts at 0 with a strict comparison, so ties go to the earlier entry, and null is
            // returned when no monster has Hp_now above 0.
            long b = 0;
            Collider g = null;
            for(int i = 0; i < leida.Count; i++)
            {
                GuaiData gua = CHI.Get_CHI.GetChi_Guaidata(leida[i].gameObject);
                if(gua.Hp_now > b)
                {
                    b = gua.Hp_now;
                    g = leida[i];
                }
            }
            return g;
        }
        return null;
    }

    public GuaiData yuansu_sueiji()
    {
        return null;
    }
    

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 9)
        {
            leida.Add(other);
            GuaiData g = null;

            // g is looked up at most once per event and shared by every branch below.
            if (tadata.ZS_HJ != null)
            {
                if(g == null)
                {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                g.zs_hj.Add(tadata.ZS_HJ);
            }
            if (tadata.ZS_MK != null)
            {
                if (g == null)
                {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                g.zs_mk.Add(tadata.ZS_MK);
            }
            if (tadata.ZS_RD != null)
            {
                if (g == null)
                {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                g.zs_rd.Add(tadata.ZS_RD);
            }
            if (tadata.ZS_XR != null)
            {
                if (g == null) {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                g.zs_xr.Add(tadata.ZS_XR);
            }
            if (tadata.ZS_XF != null)
            {
                if (g == null) {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                g.zs_xf.Add(tadata.ZS_XF);
            }

            // Only monsters whose GuaiData.yuansu is true enter yuansu_leida, and only for towers
            // that have a yuansu.
            if(tadata.yuansu != null)
            {
                if (g == null) {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                if (g.yuansu)
                {
                    yuansu_leida.Add(g);
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == 9)
        {
            // Mirrors OnTriggerEnter. List.Remove returns false without error when guai_juli has
            // already dropped the entry.
            leida.Remove(other);
            GuaiData g = null;
            if (tadata.ZS_HJ != null)
            {
                if (g == null) {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                g.zs_hj.Remove(tadata.ZS_HJ);
            }
            if (tadata.ZS_MK != null)
            {
                if (g == null) {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                g.zs_mk.Remove(tadata.ZS_MK);
            }
            if (tadata.ZS_RD != null)
            {
                if (g == null) {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                g.zs_rd.Remove(tadata.ZS_RD);
            }
            if (tadata.ZS_XR != null)
            {
                if (g == null) {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                g.zs_xr.Remove(tadata.ZS_XR);
            }
            if (tadata.ZS_XF != null)
            {
                if (g == null) {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                g.zs_xf.Remove(tadata.ZS_XF);
            }

            if (tadata.yuansu != null)
            {
                if (g == null) {
                    g = CHI.Get_CHI.GetChi_Guaidata(other.gameObject);
                }
                if (g.yuansu)
                {
                    yuansu_leida.Remove(g);
                }
            }
        }
    }


    public void other_Qingkong()
    {
        // Walks backwards so that removing an entry does not skip the next one; destroyed and
        // inactive colliders are dropped.
        for (int i = leida.Count - 1;i >= 0; i--)
        {
            if(leida[i] == null)
            {
                leida.Remove(leida[i]);
            }else if (!leida[i].gameObject.activeInHierarchy)
            {
                leida.Remove(leida[i]);
            }else{

            }
        }
    }

    /// <summary>
    /// Returns the leida entry attached to g, or null when g is not being tracked.
    /// </summary>
    Collider get_leida_tage(GameObject g)
    {
        for(int i = 0;i < leida.Count; i++)
        {
            if(leida[i].gameObject == g)
            {
                return leida[i];
            }
        }
        return null;
    }

    Collider get_leida_tage(Collider g)
    {
        for (int i = 0; i < leida.Count; i++)
        {
            if (leida[i] == g)
            {
                return leida[i];
            }
        }
        return null;
    }

    bool guai_juli(Collider g)
    {
        if(g == null)
        {
            leida.Remove(g);
            return false;
        }
        if (!g.gameObject.activeInHierarchy)
        {
            leida.Remove(g);
            return false;
        }
        // Example: zong_fanwei 40 allows up to 40 / 2 + 20 = 40 units between the tower and its
        // target.
        float t = Vector3.Distance(tadata.transform.position, g.transform.position);
        if(t <= (tadata.zong_fanwei / 2) + 20)
        {
            return true;
        }
        else
        {
            leida.Remove(g);
            return false;
        }
    }

    /// <summary>
    /// Same check as guai_juli but prunes yuansu_leida instead; it is public for callers that hold
    /// a GuaiData.
    /// </summary>
    public bool yuansu_guai_juli(GuaiData g)
    {
        if (g == null)
        {
            yuansu_leida.Remove(g);
            return false;
        }
        if (!g.gameObject.activeInHierarchy)
        {
            yuansu_leida.Remove(g);
            return false;
        }
        float t = Vector3.Distance(tadata.transform.position, g.transform.position);
        if (t <= (tadata.zong_fanwei / 2) + 20)
        {
            return true;
        }
        else
        {
            yuansu_leida.Remove(g);
            return false;
        }
    }

    /// <summary>
    /// True only for an active monster in range that is not already in yuansu_leida; unlike the
    /// checks above, it removes nothing.
    /// </summary>
    public bool yuansu_cz_juli(GuaiData g)
    {
        if(g == null || !g.gameObject.activeInHierarchy)
        {
            return false;
        }
        for(int i = 0;i < yuansu_leida.Count; i++)
        {
            if(yuansu_leida[i] == g)
            {
                return false;
            }
        }

        float t = Vector3.Distance(tadata.transform.position, g.transform.position);
        if (t <= (tadata.zong_fanwei / 2) + 20)
        {
            return true;
        }
        return false;
    }
}
