//以下命名空间只在一些文件的using中出现，没有用到其中的类型，这里只让它们存在
namespace API
{
    /// <summary>
    /// Each namespace holds one empty internal class named kong.
    /// </summary>
    class kong { }
}
namespace ZuiJiPaiHang
{
    class kong { }
}
namespace SaveData
{
    class kong { }
}
