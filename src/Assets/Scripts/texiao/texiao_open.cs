using UnityEngine;

public class texiao_open : MonoBehaviour
{
    [SerializeField]
    GameObject tx;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so toggling IS_Texiao takes effect at once.
        if (GameData.gamedata.IS_Texiao)
        {
            tx.SetActive(true);
        }
        else
        {
            tx.SetActive(false);
        }
    }
}
