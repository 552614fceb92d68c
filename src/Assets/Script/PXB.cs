//一局战斗的排行榜成绩
public class PXB
{
    public int map;
    public int nandu;
    public int bo;
    public int shaguai;
    public int Dg_Nd;//多怪难度
    public bool IS_JILU;//是否上传记录

    public PXB(int map, int nandu, int bo, int shaguai, int Dg_Nd)
    {
        this.map = map;
        this.nandu = nandu;
        this.bo = bo;
        this.shaguai = shaguai;
        this.Dg_Nd = Dg_Nd;
        // A record is flagged for upload only when bo is above zero; a bo of 0 or below leaves
        // IS_JILU false.
        IS_JILU = bo > 0;
    }
}
