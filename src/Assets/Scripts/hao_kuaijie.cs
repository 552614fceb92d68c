/*
 * Drives a quick-skill button from GameData.gamedata.hao_kjj, treating a skill whose FLOAT[1] is
 * at or below zero as usable. Every 20 frames it shows how many skills are usable and fills the
 * cooldown image from the skill with the smallest FLOAT[1]. Pressing the button fires the first
 * usable skill, plays sound 8 and refreshes the display at once.
 */
using UnityEngine;
using UnityEngine.UI;
public class hao_kuaijie : MonoBehaviour
{
    public Text jineng_shu;
    public Image cd;
    // Use this for initialization

    // Update is called once per frame
    void Update()
    {
        // Refreshes only on every 20th frame instead of every frame.
        if (Time.frameCount % 20 == 0)
        {
            kjjj kj = new kjjj();
            jineng_shu.text = "" + kj.jjs + "";
            if (kj.cdjj != null)
            {
                // The fill is the remaining FLOAT[1] over INT[1], so 3 of 10 gives 0.3 and a
                // usable skill shows empty.
                cd.fillAmount = kj.cdjj.FLOAT[1] / kj.cdjj.INT[1];
            }
        }
    }

    //按键控制
    public void button_kjj()
    {
        if (GameData.gamedata.hao_kjj.Count > 0)
        {//有技能
            // Returns the first entry with FLOAT[1] at or below zero, or null.
            JiNeng ok_jn = this.ok_jn;

            if (ok_jn != null)
            {
                ok_jn.zhudong();
                GameData.gamedata.gamesource.playsource(8, 1, 1);

                kjjj kj = new kjjj();
                jineng_shu.text = "" + kj.jjs + "";
                // The list is non-empty here, so cdjj was set in the kjjj constructor.
                cd.fillAmount = kj.cdjj.FLOAT[1] / kj.cdjj.INT[1];
            }
        }
    }
    JiNeng ok_jn
    {
        get
        {
            for (int i=0;i<GameData.gamedata.hao_kjj.Count;i++)
            {
                if(GameData.gamedata.hao_kjj[i].FLOAT[1]<=0)
                {
                    return GameData.gamedata.hao_kjj[i];
                }
            }
            return null;
        }
    }
    class kjjj
    {
        public int jjs;
        public  JiNeng cdjj;
        /// <summary>
        /// A single pass keeps the entry with the smallest FLOAT[1], keeping the earlier one on
        /// ties because the comparison is strict, and counts the entries at or below zero.
        /// </summary>
        public kjjj()
        {
            jjs = 0;
            cdjj = null;
            for(int i=0;i<GameData.gamedata.hao_kjj.Count;i++)
            {
                if(cdjj==null)
                {
                    cdjj = GameData.gamedata.hao_kjj[i];
                }
                else if(cdjj.FLOAT[1] >GameData.gamedata.hao_kjj[i].FLOAT[1])
                {
                    cdjj = GameData.gamedata.hao_kjj[i];
                }
                if(GameData.gamedata.hao_kjj[i].FLOAT[1]<=0)
                {
                    jjs += 1;
                }
            }
        }
    }
}
