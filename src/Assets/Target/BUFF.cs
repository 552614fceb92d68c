/// <summary>
/// Holds one effect's sprite, integer and color, set once in the constructor and exposed only
/// through get-only properties; BUFF_UI groups the GameObject, Image and Text references for one
/// effect slot, set in the Inspector.
/// </summary>
public class BUFF //buff类
{
    UnityEngine.Sprite tu;//图片
    int text;//文字
    UnityEngine.Color co;
    public BUFF(UnityEngine.Sprite t, int x,UnityEngine.Color c)
    {
        tu = t;
        text = x;
        co = c;
    }
    public UnityEngine.Sprite g_tu
    {
        get
        {
            return tu;
        }
    }
    public int g_text
    {
        get
        {
            return text;
        }
    }
    public UnityEngine.Color g_co
    {
        get
        {
            return co;
        }
    }
}
[System.Serializable]
public class BUFF_UI //UI buff类
{
    public UnityEngine.GameObject buff;
    public UnityEngine.UI.Image tu;
    public UnityEngine.UI.Text text;
}
