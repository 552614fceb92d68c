using UnityEngine;

public class Penshe : MonoBehaviour
{
    [SerializeField]
    private TaData tadata;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Needs collision messages on the particle system; each layer 9 hit applies the tower's
    /// xiaoguo to that object's GuaiData.
    /// </summary>
    private void OnParticleCollision(GameObject other)
    {
        if(other.gameObject.layer == 9)
        {
            GameData.gamedata.JINENG.xiaoguo(tadata.xiaoguo_no, tadata, other.GetComponent<GuaiData>(), null);
        }

    }
}
