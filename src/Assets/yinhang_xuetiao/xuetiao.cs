/*
 * Health bar for a GuaiData. Each frame it copies GameData.gamedata.tran's rotation, and it
 * recomputes fill and colour only on the first Update and after newxuetiao sets zx again.
 */
using UnityEngine;
using UnityEngine.UI;

public class xuetiao : MonoBehaviour {
    Transform tran;
    [SerializeField]
    Image xt;
    public GuaiData guai;
    bool zx = true;

    private void Awake()
    {
        tran = transform;
    }
    private void Update()
    {
        if(zx)
        newxuetiao_();
        tran.rotation = GameData.gamedata.tran.rotation;
    }
    public void newxuetiao()
    {
        zx = true;
    }
    void newxuetiao_()
    {
        zx = false;
        // The float casts avoid integer division. Example: Hp_now 30 and Hp_max 120 give a fill of
        // 0.25.
        xt.fillAmount = (float)guai.Hp_now / (float)guai.Hp_max * 1f;
        // Armour types not listed here keep the previous colour.
        switch (guai.hujia_leixing)
        {
            case ShuXing.地:
                xt.color = new Color(0.5f, 1, 0.5f, 1);
                break;
            case ShuXing.水:
                xt.color = new Color(0.5f, 0.75f, 1, 1);
                break;
            case ShuXing.火:
                xt.color = Color.red;
                break;
            case ShuXing.风:
                xt.color = new Color(1, 1, 0.5f, 1);
                break;
        }
    }
}
