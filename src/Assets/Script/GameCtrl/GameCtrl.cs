/*
 * Handles camera movement and click selection for the game scene. Each frame, Update first
 * processes left-click selection, then touch panning and pinch zoom. On even frames it also clamps
 * the camera to its bounds and refreshes the height flags. A left-button release that is not over
 * UI first calls Close_Allwin to tear down the previous selection. It then raycasts into the scene
 * and, depending on the hit object's layer and tag, spawns marker objects and opens the upgrade,
 * build or enemy panel, or shows a tooltip. The private xuanding, fanwei, SHENGJI, JIANZAO and
 * DIREN fields record what is open so the next Close_Allwin can undo it.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class GameCtrl : MonoBehaviour
{
    #region  视角移动控制
    [Header("视角")]
    public GameObject game_camera;
    /// <summary>
    /// Scales both right-drag and keyboard panning on desktop.
    /// </summary>
    public float seep_camera; //电脑端
    /// <summary>
    /// Extra factor applied only to keyboard panning, multiplied on top of seep_camera.
    /// </summary>
    public float seep_jianpan;
    public float seep_camera_phone;//手机端
    /// <summary>
    /// Zoom step size: the scroll wheel moves 10 × this × scroll delta, while a pinch moves exactly
    /// this much on every frame a finger moves.
    /// </summary>
    public float fangda_seep_camera;
    /// <summary>
    /// These six limits are enforced axis by axis in camera_maxmin, in world coordinates.
    /// </summary>
    public float maxX_camera;
    public float minX_camera;
    public float maxZ_camera;
    public float minZ_camera;
    public float maxY_camera;
    public float minY_camera;

    /// <summary>
    /// Screen position recorded when the right button goes down; the drag offset is measured from
    /// here rather than from the last frame, so the camera keeps moving each frame while the mouse
    /// stays away from the press point.
    /// </summary>
    Vector3 mouse_position;
    /// <summary>
    /// Finger positions from the previous pinch frame, used as the baseline for the next distance
    /// comparison.
    /// </summary>
    Vector2 oldPosition1, oldPosition2;
    /// <summary>
    /// Set only by a right-button press seen in ctrl_camera_PC, so a drag that began elsewhere does
    /// not pan.
    /// </summary>
    bool camera_open = false;

    private void Update()
    {
        ctrl_xuanding();
        ctrl_camera_phone();
        // Clamping runs only when frameCount is even, so the camera can sit outside its bounds for
        // one frame.
        if (Time.frameCount % 2 == 0) camera_maxmin();
    }

    /// <summary>
    /// Sensitivity is used as mingandu + 0.2, so a sensitivity of 0 still pans at factor 0.2; for
    /// example, mingandu 0.8 gives factor 1.0.
    /// </summary>
    void ctrl_camera_PC()//电脑视角
    {
        if (Input.GetMouseButtonDown(1))
        {
            mouse_position = Input.mousePosition;
            camera_open = true;
        }
        if (Input.GetMouseButtonUp(1))
        {
            camera_open = false;
        }
        if (Input.GetMouseButton(1) && camera_open)
        {
            // Translate works in the camera's local space, and mouse Y maps to local Z, so
            // dragging up moves the camera forward.
            Vector3 change = Input.mousePosition - mouse_position;
            float change_x = change.x * seep_camera * (GameData.gamedata.mingandu + 0.2f);
            float change_z = change.y * seep_camera * (GameData.gamedata.mingandu + 0.2f);
            game_camera.transform.Translate(change_x, 0, change_z);
        }
        else
        {
            // Keyboard axes are read only when no drag is active.
            float x = Input.GetAxis("Horizontal") * seep_jianpan * seep_camera * (GameData.gamedata.mingandu + 0.2f);
            float z = Input.GetAxis("Vertical") * seep_jianpan * seep_camera * (GameData.gamedata.mingandu + 0.2f);
            game_camera.transform.Translate(x, 0, z);
        }
        if (Input.mouseScrollDelta != new Vector2(0, 0))
        {
            // Scrolling up gives positive y and moves down the local Y axis; with
            // fangda_seep_camera 0.5 and y = 1, the step is -5.
            game_camera.transform.Translate(0, (-1) * fangda_seep_camera * Input.mouseScrollDelta.y * 10, 0);
        }
    }
    void ctrl_camera_phone() //手机端视角
    {
        //拖动
        if (Input.touchCount == 1)
        {
            // Single-finger drag moves opposite to the finger delta, so the scene follows the
            // finger; touches over UI are ignored.
            if (Input.GetTouch(0).phase == TouchPhase.Moved && !TD_static.IsUi())
            {
                Vector3 change = Input.GetTouch(0).deltaPosition;
                game_camera.transform.Translate(-change.x * seep_camera_phone * (GameData.gamedata.mingandu + 0.2f), 0, -change.y * seep_camera_phone * (GameData.gamedata.mingandu + 0.2f));
            }
        }
        //缩放
        if (Input.touchCount > 1 && !TD_static.IsUi())
        {
            // A second finger landing sets the baseline; the positions are not compared on that
            // frame.
            if (Input.GetTouch(1).phase == TouchPhase.Began)
            {
                oldPosition1 = Input.GetTouch(0).position;
                oldPosition2 = Input.GetTouch(1).position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)//任一指移动时执行
            {

                var tempPosition1 = Input.GetTouch(0).position;
                var tempPosition2 = Input.GetTouch(1).position;

                // A wider finger spread moves the camera down its local Y axis (zoom in). The step
                // is fixed, regardless of how far the fingers moved.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2))
                {
                    game_camera.transform.Translate(0, (-1) * fangda_seep_camera, 0);
                }
                else
                {
                    game_camera.transform.Translate(0, fangda_seep_camera, 0);
                }

                // Stored so the next moved frame compares against this frame rather than against
                // the original touch.
                oldPosition1 = tempPosition1;//备份上一次触摸点的位置，用于对比
                oldPosition2 = tempPosition2;
            }
        }
    }
    //将两点之前的距离进行对比，变大说明放大操作，变小则执行缩小操作
    bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        var leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        // Compares plain Euclidean distances; equal distances return false, which the caller
        // treats as zoom out.
        var leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            //放大手势
            return true;
        }
        else
        {
            //缩小手势
            return false;
        }
    }
    [Header("镜头偏移信息")]
    public bool IS_camera_y_150 = false;
    public bool IS_camera_y_180 = false;
    public bool IS_camera_y_230 = false;
    /// <summary>
    /// The flags reflect the height before clamping. With maxY_camera 250 and y 320, all three
    /// flags are set, then y is clamped to 250. On the next call only IS_camera_y_150 stays true.
    /// </summary>
    void camera_maxmin()
    {
        if (game_camera.transform.position.y >= 200)
        {
            IS_camera_y_150 = true;
        }
        else
        {
            IS_camera_y_150 = false;
        }
        if (game_camera.transform.position.y >= 300)
        {
            IS_camera_y_180 = true;
        }
        else
        {
            IS_camera_y_180 = false;
        }
        if (game_camera.transform.position.y >= 300)
        {
            IS_camera_y_230 = true;
        }
        else
        {
            IS_camera_y_230 = false;
        }
        // Each axis is clamped independently with the max check before the min check, so if a min
        // exceeds its max, the min wins.
        if (game_camera.transform.position.y > maxY_camera)
        {
            game_camera.transform.position = new Vector3(game_camera.transform.position.x, maxY_camera, game_camera.transform.position.z);
        }
        if (game_camera.transform.position.y < minY_camera)
        {
            game_camera.transform.position = new Vector3(game_camera.transform.position.x, minY_camera, game_camera.transform.position.z);
        }
        if (game_camera.transform.position.x > maxX_camera)
        {
            game_camera.transform.position = new Vector3(maxX_camera, game_camera.transform.position.y, game_camera.transform.position.z);
        }
        if (game_camera.transform.position.x < minX_camera)
        {
            game_camera.transform.position = new Vector3(minX_camera, game_camera.transform.position.y, game_camera.transform.position.z);
        }
        if (game_camera.transform.position.z > maxZ_camera)
        {
            game_camera.transform.position = new Vector3(game_camera.transform.position.x, game_camera.transform.position.y, maxZ_camera);
        }
        if (game_camera.transform.position.z < minZ_camera)
        {
            game_camera.transform.position = new Vector3(game_camera.transform.position.x, game_camera.transform.position.y, minZ_camera);
        }
    }

    #endregion
    #region 只为索引方便而创的一个东西
    /// <summary>
    /// Prefabs spawned as selection and range markers through GameData.gamedata.chu_GameObject.
    /// </summary>
    [Header("窗口管理")]
    //选中框
    public GameObject Kuang_Xuanding;
    public GameObject Kuang_Fanwei;
    public GameObject Kuang_Fanwei_fuzhu;
    public GameObject Kuang_Diren;

    /// <summary>
    /// The spawned selection marker; destroyed and nulled in Close_Allwin.
    /// </summary>
    private GameObject xuanding;

    /// <summary>
    /// The spawned range marker, only present for tower selections.
    /// </summary>
    private GameObject fanwei;
    /// <summary>
    /// Set only while the matching panel is open, so Close_Allwin knows which ones to reset; the
    /// public fields below are the scene panels themselves.
    /// </summary>
    private UI_SHENGJI SHENGJI;//开关由其运行
    private UI_JIANZAO JIANZAO;
    private UI_Diren DIREN;
    //必须只能开一个。
    public UI_SHENGJI UI_SHENGJI;
    public UI_JIANZAO UI_JIANZAO;
    public UI_Diren UI_DIREN;
    public TISHIKUANG TISHIKUANG;

    private void ctrl_xuanding()
    {
        if (Input.GetMouseButtonUp(0) && !TD_static.IsUi())
        {
            // Runs on every qualifying click, even one that hits nothing, so clicking empty space
            // clears the current selection and the MapGuanli window.
            Close_Allwin();
            if (GameData.gamedata.MapGuanli != null) GameData.gamedata.MapGuanli.WinOpenAndClose(false);
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Bits for layers 8, 9, 16 and 19; the ray has unlimited length.
            LayerMask d_layer = 1 << 8 | 1 << 9 | 1 << 16 | 1 << 19;
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, d_layer))
            {
                switch (hit.transform.gameObject.layer)
                {
                    //16 LuBiao 路标
                    //17 鬼
                    //18 塔
                    //19 建筑
                    // 8 地基  9 地仁
                    case 16:
                        // These tags show the sign's title and text without extra data; LuBiao_YH
                        // and LuBiao_JD also pass luBiao.gamekeji.
                        if (hit.transform.tag == "LuBiao_HP" || hit.transform.tag == "LuBiao_JIA" || hit.transform.tag == "SX_ZhuanHuan" || hit.transform.tag == "ChuanSongMen")
                        {
                            LuBiao luBiao = CHI.Get_CHI.GetChi_LuBiao(hit.transform.gameObject);
                            TISHIKUANG.da_tishi(luBiao.biaoti, luBiao.neirong, Color.yellow, null);
                        }
                        else if (hit.transform.tag == "LuBiao_YH")
                        {
                            LuBiao luBiao = CHI.Get_CHI.GetChi_LuBiao(hit.transform.gameObject);
                            TISHIKUANG.da_tishi(luBiao.biaoti, luBiao.neirong, Color.yellow, luBiao.gamekeji);
                        }
                        else if (hit.transform.tag == "LuBiao_JD")
                        {
                            LuBiao luBiao = CHI.Get_CHI.GetChi_LuBiao(hit.transform.gameObject);
                            TISHIKUANG.da_tishi(luBiao.biaoti, luBiao.neirong, Color.yellow, luBiao.gamekeji);
                        }
                        else if (hit.transform.tag == "LuBiao_T15")
                        {
                            LuBiao luBiao = CHI.Get_CHI.GetChi_LuBiao(hit.transform.gameObject);
                            // When tu15 and its fanghuzhao exist and LuBiao_zy is 3, the title
                            // gets gedang_now in red rich text plus "$" and poduen_jiangli;
                            // otherwise the plain title is shown.
                            if (GameData.gamedata.gamechuguai.tu15 && GameData.gamedata.gamechuguai.tu15.fanghuzhao && luBiao.LuBiao_zy == 3)
                                TISHIKUANG.da_tishi(luBiao.biaoti + ":<color=red>" + GameData.gamedata.gamechuguai.tu15.fanghuzhao.gedang_now + "</color> $" + GameData.gamedata.gamechuguai.tu15.fanghuzhao.poduen_jiangli, luBiao.neirong, Color.yellow, null);
                            else
                                TISHIKUANG.da_tishi(luBiao.biaoti, luBiao.neirong, Color.yellow, null);
                        }
                        else if (hit.transform.tag == "LuBiao_T16")
                        {
                            LuBiao luBiao = CHI.Get_CHI.GetChi_LuBiao(hit.transform.gameObject);
                            // Same rule as LuBiao_T15, but reading tu16.
                            if (GameData.gamedata.gamechuguai.tu16 && GameData.gamedata.gamechuguai.tu16.fanghuzhao && luBiao.LuBiao_zy == 3)
                                TISHIKUANG.da_tishi(luBiao.biaoti + ":<color=red>" + GameData.gamedata.gamechuguai.tu16.fanghuzhao.gedang_now + "</color> $" + GameData.gamedata.gamechuguai.tu16.fanghuzhao.poduen_jiangli, luBiao.neirong, Color.yellow, null);
                            else
                                TISHIKUANG.da_tishi(luBiao.biaoti, luBiao.neirong, Color.yellow, null);
                        }
                        break;
                    case 17:
                        break;
                    case 18:
                        break;
                    case 8:
                        // A -90° rotation about X lays the flat marker on the ground.
                        Quaternion quana2 = Quaternion.Euler(-90, 0, 0);
                        Vector3 pos2 = new Vector3(hit.transform.position.x, hit.transform.position.y, hit.transform.position.z);
                        // Every layer-8 hit gets a selection marker at the hit object's position,
                        // whichever tag branch follows.
                        xuanding = GameData.gamedata.chu_GameObject(Kuang_Xuanding, pos2, quana2);

                        var kuang_data2 = xuanding.GetComponent<UI_Kuang_Diren>();
                        kuang_data2.guai = hit.transform.gameObject;
                        if (hit.transform.tag == "Ta")
                        {
                            //辅助塔和其它塔不一样
                            SHENGJI = UI_SHENGJI;
                            UI_SHENGJI.gameObject.SetActive(true);
                            var tadata = hit.transform.GetComponent<TaData>();
                            // Support towers use a separate range prefab; both variants receive
                            // the clicked object and its TaData.
                            if (tadata.ta_fl == TA_FL.辅助)
                            {
                                fanwei = GameData.gamedata.chu_GameObject(Kuang_Fanwei_fuzhu, pos2, quana2);
                                var kuang_data3 = fanwei.GetComponent<UI_Kuang_Diren>();
                                kuang_data3.guai = hit.transform.gameObject;
                                kuang_data3.tadata = tadata;
                            }
                            else
                            {
                                fanwei = GameData.gamedata.chu_GameObject(Kuang_Fanwei, pos2, quana2);
                                var kuang_data3 = fanwei.GetComponent<UI_Kuang_Diren>();
                                kuang_data3.guai = hit.transform.gameObject;
                                kuang_data3.tadata = tadata;
                            }
                            // Uniform scale of half zong_fanwei; for example, zong_fanwei 10 gives
                            // scale 5.
                            fanwei.transform.localScale = new Vector3(tadata.zong_fanwei * 0.5f, tadata.zong_fanwei * 0.5f, tadata.zong_fanwei * 0.5f);

                            // tadata must be assigned before NEW() so the panel builds from this
                            // tower.
                            SHENGJI.tadata = hit.transform.GetComponent<TaData>();
                            SHENGJI.NEW();

                        }
                        else if (hit.transform.tag == "DIJI")
                        {
                            JIANZAO = UI_JIANZAO;
                            UI_JIANZAO.gameObject.SetActive(true);
                            // The build panel is given the clicked foundation object.
                            JIANZAO.diji = hit.transform.gameObject;
                        }
                        else if (hit.transform.tag == "YiDongJianZhu")
                        {
                            TISHIKUANG.da_tishi("插着钥匙的汽车", "插着钥匙的汽车,随便上个人都能开走.", Color.yellow, null);
                        }
                        break;
                    case 9://人
                        Quaternion quana = Quaternion.Euler(-90, 0, 0);
                        // The enemy marker is placed at a fixed height of 1, not at the hit
                        // object's Y.
                        Vector3 pos1 = new Vector3(hit.transform.position.x, 1, hit.transform.position.z);
                        xuanding = GameData.gamedata.chu_GameObject(Kuang_Diren, pos1, quana);

                        var kuang_data = xuanding.GetComponent<UI_Kuang_Diren>();
                        kuang_data.guai = hit.transform.gameObject;
                        // guai is assigned before NEW() so the marker knows which enemy it belongs
                        // to.
                        kuang_data.NEW();


                        UI_DIREN.gameObject.SetActive(true);
                        DIREN = UI_DIREN;
                        var u_diren = hit.transform.GetComponent<GuaiData>();

                        // guaidata is set before NEW() so the panel shows the clicked enemy.
                        UI_DIREN.guaidata = u_diren;
                        UI_DIREN.NEW();
                        break;
                    case 19:
                        //建筑
                        var map = hit.transform.GetComponent<Map>();
                        // Building hits spawn no marker here and hand the click to Map.MouseUp.
                        map.MouseUp();
                        break;
                    default:
                        break;
                }
            }
        }
    }
    //售塔召唤
    public void shengjikuang(TaData tadata_)
    {
        // Opens the tower selection view for a given tower without clicking. It does not call
        // Close_Allwin first, so a caller must close any open selection beforehand; otherwise
        // xuanding and fanwei are overwritten and the old markers are no longer referenced. Unlike
        // the click path, it does not set tadata on the range marker's component.
        Quaternion quana2 = Quaternion.Euler(-90, 0, 0);
        Vector3 pos2 = new Vector3(tadata_.transform.position.x, tadata_.transform.position.y, tadata_.transform.position.z);
        xuanding = GameData.gamedata.chu_GameObject(Kuang_Xuanding, pos2, quana2);

        var kuang_data2 = xuanding.GetComponent<UI_Kuang_Diren>();
        kuang_data2.guai = tadata_.transform.gameObject;


        SHENGJI = UI_SHENGJI;
        UI_SHENGJI.gameObject.SetActive(true);
        if (tadata_.ta_fl == TA_FL.辅助)
        {
            fanwei = GameData.gamedata.chu_GameObject(Kuang_Fanwei_fuzhu, pos2, quana2);
            var kuang_data3 = fanwei.GetComponent<UI_Kuang_Diren>();
            kuang_data3.guai = tadata_.transform.gameObject;
        }
        else
        {
            fanwei = GameData.gamedata.chu_GameObject(Kuang_Fanwei, pos2, quana2);
            var kuang_data3 = fanwei.GetComponent<UI_Kuang_Diren>();
            kuang_data3.guai = tadata_.transform.gameObject;
        }
        // Same range scaling as the click path: half of zong_fanwei on each axis.
        fanwei.transform.localScale = new Vector3(tadata_.zong_fanwei * 0.5f, tadata_.zong_fanwei * 0.5f, tadata_.zong_fanwei * 0.5f);


        SHENGJI.tadata = tadata_;
        SHENGJI.NEW();
    }


    /// <summary>
    /// Each reference is nulled after cleanup, so repeated calls do nothing more.
    /// </summary>
    public void Close_Allwin()
    {
        if (xuanding != null)
        {
            GameData.gamedata.shan_GameObject(xuanding);
            xuanding = null;
        }
        if (fanwei != null)
        {
            GameData.gamedata.shan_GameObject(fanwei);
            fanwei = null;
        }
        if (SHENGJI != null)
        {
            // The upgrade panel first cancels its pending action, hides zhuxi and clears its
            // tower, then deactivates.
            SHENGJI.button_fencha_shengji_quxiao();
            SHENGJI.zhuxi.gameObject.SetActive(false);
            SHENGJI.tadata = null;

            SHENGJI.gameObject.SetActive(false);
            SHENGJI = null;
        }
        if (JIANZAO != null)
        {
            // The build panel restores its colours and drops its tower and foundation references
            // before hiding.
            JIANZAO.color_huanyuan();
            JIANZAO.tadata = null;
            JIANZAO.diji = null;
            JIANZAO.gameObject.SetActive(false);
            JIANZAO = null;
        }
        if(DIREN!=null)
        {
            // The enemy panel is only hidden; its guaidata is left as is.
            DIREN.gameObject.SetActive(false);
            DIREN = null;
        }

    }
    #endregion

}
