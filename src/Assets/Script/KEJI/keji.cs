/*
 * Serializable research record; it serves as the full definition of a research item and also as a
 * saved entry, where only the name, the reached level and sometimes the category are filled.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

[System.Serializable]//需要可序列化声明
public class keji
{
    [SerializeField]
    //-------科技名--
    public string name;
    //-----科技类--
    [SerializeField]
    public TA_FL ta_fl;
    //-----说明书---
    [SerializeField]
    public string miaoshu;
    //---科技等级---
    [SerializeField]
    public int maxji;
    [SerializeField]
    public int nowji;
    //----升级价格---
    [SerializeField]
    public int newmoney;//初始货币
    [SerializeField]
    public float double_money;//每次基础货币
    //---------货币类型---
    [SerializeField]
    public bool huobi;//false为基础货币，true为科研币
    //-------解锁限制-
    [SerializeField]
    public bool IS_suo;//是否为解锁图片模式
    public string name_suo;//需要解锁的图片模式
}
