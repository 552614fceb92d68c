/*
 * Serializable level task record: type, wave number, description and completion flag.
 */
using System;

//关卡任务
[Serializable]
public class Victory
{
    public int RenWu;//任务类型
    public int Bo;//波数
    public string RenWu_miaoshu;
    public bool IS_wancheng;
}
