/*
 * Bundles two integers with a TaData and a GuaiData, all assigned once by the constructor.
 */
using UnityEngine;

class Guai_SH
{
    public GuaiData guaidata;
    public TaData tadata;
    public int SH_LEI;
    public int SH;
    public Guai_SH(int S, int S_L, TaData T, GuaiData G)
    {
        SH = S;
        SH_LEI = S_L;
        guaidata = G;
        tadata = T;
    }
}
