/*
 * Serializable xkj record with a name, an xkj_fl value, a description, a sprite, an int and two
 * string lists; baoxkj wraps an array of them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

[System.Serializable]
public class xkj
{
    public string xkj_name;
    public xkj_fl Xkj_fl;
    public string xkj_jieshao;
    public Sprite xkj_img;
    public int xkj_feiyong;
    public List<string> xkj_jiesuo;
    public List<string> xkj_chongtu;

}
public class baoxkj
{
    public xkj[] xkj = new xkj[0];
    public baoxkj(xkj[] x)
    {
        this.xkj = x;
    }
}
