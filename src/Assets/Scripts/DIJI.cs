/*
 * Spawns an effect from GameData's Texiao_on array at this object's pose when it starts, and
 * parents it here: index 55 if the linked JianZhu has a yinqin, 35 if not.
 */
using UnityEngine;

public class DIJI : MonoBehaviour
{
    [SerializeField]
    private JianZhu jianzhu;
    /// <summary>
    /// JianZhu reads this for each slot, and while it is unset no combination on that building can
    /// match.
    /// </summary>
    public TaData tadata;

    public JianZhu g_jianzhu => jianzhu;
   
    void diji_tx()
    {
        if(jianzhu.yinqin == null)
        {
            GameObject g = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[35], transform.position, transform.rotation);
            g.transform.parent = transform;
        }
        else
        {
            GameObject g = GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[55], transform.position, transform.rotation);
            g.transform.parent = transform;
        }
        
    }

    // Start is called before the first frame update
    void Start()
    {
        diji_tx();
    }

}
