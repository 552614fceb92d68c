//子弹类型(GONGJI.GameObject_zidan的下标)
public enum zidan_leixing
{
    /// <summary>
    /// 钱 has the value 0 and 石头 the value 1, since C# numbers enum members from 0.
    /// </summary>
    钱,
    石头
}
