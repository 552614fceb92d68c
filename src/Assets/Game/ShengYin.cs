/*
 * NEW picks a clip by index from gamesource.audioclip, sets the volume and plays it. Invoke then
 * calls shan after deltime seconds, so the pooled object is released on that timer rather than
 * when the clip ends.
 */
using UnityEngine;

//一次音效:播完放回对象池
public class ShengYin : MonoBehaviour
{
    AudioSource yinyuan;
    void Awake()
    {
        yinyuan = GetComponent<AudioSource>();
    }
    public void NEW(int yin, float yinliang, float deltime)
    {
        yinyuan.clip = GameData.gamedata.gamesource.audioclip[yin];
        yinyuan.volume = yinliang;
        yinyuan.Play();
        Invoke("shan", deltime);
    }
    void shan()
    {
        CHI.Get_CHI.shan_GameObject(gameObject);
    }
}
