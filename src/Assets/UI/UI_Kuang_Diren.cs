/*
 * Moves a marker onto a monster each frame and removes it via shan_GameObject once the monster
 * leaves the active hierarchy. NEW sets scale 1 for monsters scaled below 1, else 1.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Kuang_Diren : MonoBehaviour {
    public GameObject guai;
    public TaData tadata;
	
	// Update is called once per frame
	void Update ()
    {
        if (guai == null) return;
	 if(!guai.activeInHierarchy||guai==null)
        {
            GameData.gamedata.shan_GameObject(base.gameObject);
            guai = null;
            return;
        }
        base.transform.position = guai.transform.position;
        // Every 30th frame the marker scales to half the tower range, e.g. zong_fanwei 6 gives 3.
        if(tadata!=null&&Time.frameCount%30==0)base.transform.localScale = new Vector3(tadata.zong_fanwei*0.5f, tadata.zong_fanwei*0.5f, tadata.zong_fanwei*0.5f);
     }
    public void NEW()
    {      
            float i = guai.transform.localScale.x;
        if (i < 1)
        {
            i = 1;
        }
        else
        {
            i = 1.5f;       
        }
         base.transform.localScale=new Vector3(i, i, i);
      }
     private void OnDisable()
    {
        guai = null;
        tadata = null;
    }
}
