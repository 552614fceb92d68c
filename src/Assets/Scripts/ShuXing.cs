//属性(塔的攻击属性,怪的护甲属性)
public enum ShuXing
{
    /// <summary>
    /// TD_static.kezhi maps each value to the next one, with 风 wrapping back to 地.
    /// </summary>
    地,
    水,
    火,
    风
}
