/*
 * Spawns monsters on a timer until a set count is reached, then enables the four spawn buttons.
 * Update runs ChuGuai every frame. Each spawn picks a random monster type and a random point from
 * chuguaidian, adds the monster's Renkou to GameData's totals and refreshes the top UI. It then
 * blocks further spawns until the CD coroutine has waited CD_time seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CHUGUAIKOU : MonoBehaviour
{
    public Button_chuguai ui_chuguai_button_x1;
    public Button_chuguai ui_chuguai_button_x10;
    public Button_chuguai ui_chuguai_button_x100;
    public Button_chuguai ui_chuguai_button_x1000;
    public Transform[] chuguaidian;
    public float CD_time;
    public int guaishu;
    public int guaishui;

    private bool cd_ok = true;
    private int chuguaikou = 1;

    public GameData gamedata { get { return GameData.gamedata; } }
    private void Update()
    {
        ChuGuai();
    }
    void ChuGuai()
    {
        // Spawns one monster only when fewer than guaishu have come out and the cooldown flag is
        // set, so there is at most one spawn per CD_time; chuguaidian and gamedata.Guai must be
        // non-empty.
        if (guaishui < guaishu && cd_ok)
        {
            int moxing = Random.Range(0, gamedata.Guai.Length);//怪物种类
            Vector3 chuguai_zuobiao = chuguaidian[Random.Range(0, chuguaidian.Length)].position;//出怪坐标
            GuaiData guai = CHI.Get_CHI.Instantiate_GuaiData(moxing, gamedata.Guai[moxing], chuguai_zuobiao, transform.rotation);//生成怪
            gamedata.maxGuai += guai.Renkou;
            gamedata.nowGuai += guai.Renkou;
            // The cast picks the ShuXing value 0, 1 or 2; integer Random.Range excludes its upper
            // bound, so health is 10000 to 49999.
            guai.new_guai_shezhi(UnityEngine.Random.Range(10000, 50000), (ShuXing)UnityEngine.Random.Range(0, 3), UnityEngine.Random.Range(10, 100), UnityEngine.Random.Range(10, 100), UnityEngine.Random.Range(5, 25), 1, 8, "测试怪-", new Vector3(1, 1, 1), 9999, Guai_JiNeng_enum.无);
            guai.moxing = moxing;
            guaishui++;
            gamedata.ui_top.ui_new();
            cd_ok = false;
            StartCoroutine(CD());
        }
        // Once the target is reached, this runs every frame and keeps the buttons enabled.
        if (guaishu == guaishui)
        {
            chuguai_button_true(true);
        }
    }
    IEnumerator CD()
    {
        yield return new WaitForSeconds(CD_time);
        cd_ok = true;
    }
    public void chuguai_button_true(bool open)
    {
        ui_chuguai_button_x1.button_true(open);
        ui_chuguai_button_x10.button_true(open);
        ui_chuguai_button_x100.button_true(open);
        ui_chuguai_button_x1000.button_true(open);
    }
    /// <summary>
    /// 怪物出生坐标
    /// </summary>
    /// <returns></returns>
    public Vector3 chuguai_zuobiao()
    {
        // Cycles through the points in order, starting from the second. With 3 points, calls
        // return indices 1, 2, 0, 1 and so on; it needs at least one point.
        if (chuguaikou==chuguaidian.Length)
        {
            chuguaikou = 1;
        }
        else
        {
            chuguaikou += 1;
        }
        return chuguaidian[chuguaikou - 1].position;
    }
}
