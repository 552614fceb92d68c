//星科技分类
public enum xkj_fl
{
}
