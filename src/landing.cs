/*
 * Runs the title and login screen. On mobile it starts the channel SDK, whose login and payment
 * events come back through UserExternalCall and IAPExternalCall, and it keeps scene 1 loading in
 * the background with activation held. Start also fetches remote settings from an XML file into
 * TD_static and PlayerPrefs and resets the shared TD_static save state. Update polls the login
 * state every 20 frames to refresh the labels, drives the loading bar and the gamestart button,
 * and handles the Android back key. Buttons here query, restore, upgrade and upload the per-user
 * save through a server script, and button_go_game sets TD_static.gameid and lets the loaded scene
 * activate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class landing : MonoBehaviour {
    /// <summary>
    /// Read only by pdnow, which shows SDK_START once per install when this is set.
    /// </summary>
    public bool IS_SDK_START = false;//是否需采用SDK_启动界面
    public GameObject SDK_START;
    public Text test;
    public Text test2;
    public Text denglu_text;
    public Text loading_text;
    public Text start_game_text;
    public Image load_image;
    public Button gamestart;
    public Text SBM;
    public Text save_time;
    public Button huifu_save;
    public Button out_button;
    public Toggle siyinbaohu;
    public GameObject siyinbaohu_sansuo;
    public InputField save_xianshi;
    public Gonggaoban gg;
    public string banben;
    public int banben_shu;
    public Text banben_text;
    /// <summary>
    /// Static, so it survives reloads of this scene within one run; the login notice is requested
    /// at most once per process.
    /// </summary>
    static bool is_showLoginNotice = false;
    public GameObject exit_win;
    /// <summary>
    /// Set synchronously in Start, because StartCoroutine runs load_start up to its first yield, so
    /// Update and load_1 can read it from the first frame.
    /// </summary>
    private AsyncOperation async;
    public Text text_jcdcl;
    public GameObject win_jcdcl;
    static Dictionary<string, int> bg;
    /// <summary>
    /// Cleared while a restored save is downloading; load_1 keeps the start button disabled until
    /// it is set again.
    /// </summary>
    public bool is_www_save = true;
    private void Awake() {
        // SDK setup happens only on Android and iPhone builds for which TD_static.qdh() is false;
        // other builds skip the SDK here.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            if (!TD_static.qdh()) {
                test.text = "6666666666";
                print("start " + game.Game.getInstance().isUserPluginExist());
                sdk_start();//首先走SDK_START.如果是过审的话会直接跳过网络请求的过程
                // On Android, when the user plugin is not present after sdk_start, sdk_init
                // releases the SDK and initializes it again through the Java activity.
                if (!game.Game.getInstance().isUserPluginExist() && Application.platform == RuntimePlatform.Android) {//如果SDK不是过审状态则会直接跳过第一次的网络游戏请求
                    test.text = "start" + game.Game.getInstance().getChannelId();
                    sdk_init();
                }
            }
        }
    }
    void Start() {
        load_www();
        StartCoroutine(load_start());
        // A fresh save object and an empty game ID are set each time this scene starts, so nothing
        // from a previous session carries into the next selection.
        TD_static.static_GAMEDATASAVE = new GAMEDATASAVE();
        TD_static.gameid = string.Empty;
        // Only issues the query when the SDK reports a logged-in user.
        get_save_time();
        SBM.text = "设备:" + SystemInfo.deviceUniqueIdentifier;
        TD_static.game_banben = banben;
        TD_static.game_bb = banben_shu;
        banben_text.text = "游戏版本:" + TD_static.game_banben + "." + TD_static.game_bb;
        StartCoroutine(gg.gg());
        TD_static.Static_duoguai = false;
        // Any entries left in TD_static.KEJICHI are removed.
        if (TD_static.KEJICHI.Count > 0) {
            TD_static.KEJICHI.Clear();
        }
    }
    // Update is called once per frame
    void Update() {
        // The login labels are refreshed every 20th frame rather than every frame; load_1 and ex
        // below still run every frame.
        if (Time.frameCount % 20 == 0) {
            switch (Application.platform) {
                case RuntimePlatform.Android:
                case RuntimePlatform.IPhonePlayer:
                    if (game.GameUser.getInstance().isLogined()) {
                        // IDs longer than 13 characters are cut for the label: a 20-character ID
                        // shows its first 13 characters followed by "...".
                        if (game.GameUser.getInstance().getUserID().Length > 13) {
                            string uid = game.GameUser.getInstance().getUserID();
                            denglu_text.text = uid.Substring(0, 13) + "...";
                        } else {
                            denglu_text.text = game.GameUser.getInstance().getUserID();
                        }
                        start_game_text.text = "... 进入游戏(" + game.GameUser.getInstance().getUserID() + ") ...";
                        // Runs on every poll while logged in, so the legacy-save window is
                        // reopened every 20 frames for as long as the GAMEDATASAVE key exists.
                        jiucundang();
                    } else {
                        if (TD_static.qdh()) {
                            start_game_text.text = "进入游戏";
                        } else {
                            denglu_text.text = "未登陆";
                            // "shangci" holds the last user ID saved by button_go_game; its
                            // presence means the game can continue offline with that save.
                            if (!PlayerPrefs.HasKey("shangci")) {
                                start_game_text.text = "请登陆账号新建存档后，进入游戏";
                            } else {
                                start_game_text.text = " ... 继续上次游戏存档(单机版" + PlayerPrefs.GetString("shangci") + ") ...";
                            }
                        }
                    }
                    break;
                default:
                    start_game_text.text = "进入游戏";
                    break;
            }
            // Checked on every platform, so the logout button is hidden wherever the SDK user
            // plugin does not report a logout function.
            if (!game.GameUser.getInstance().isFunctionSupported("logout")) {
                out_button.gameObject.SetActive(false);
            }
        }
        load_1();
        ex();
    }
    public void Test_button() {
        sdk_init();
    }
    private void ex() {
        if (Application.platform == RuntimePlatform.Android) {
            if (Input.GetKeyDown(KeyCode.Escape)) {//如果接入的渠道支持退出接口则调用渠道退出，不支持则弹出退出提示框，退出框确认后退出游戏，取消则关闭窗口
                if (game.GameUser.getInstance().isFunctionSupported("exit")) {
                    game.GameUser.getInstance().callFuncWithParam("exit", (List<game.GameParam>)null);
                } else if (game.GameIAP.getInstance().isFunctionSupported("exit", string.Empty)) {
                    game.GameIAP.getInstance().callFuncWithParam("exit", (List<game.GameParam>)null, string.Empty);
                } else if (game.Game.getInstance().getChannelId() == "000328") {
                    sdk_showQuitNotice();//双线000328渠道时需做退出提示
                } else {
                    exit_win.SetActive(true);
                }
            }
        }
    }

    public void tui() {
        Application.Quit();
    }
    private void pdnow() {//判断是否弹出SDK启动界面的方法
        // The PlayerPrefs flag is written when the panel is first shown, so it appears once per
        // install even if the game is restarted.
        if (IS_SDK_START && !PlayerPrefs.HasKey("ANYSDK_START")) {
            SDK_START.SetActive(true);
            PlayerPrefs.SetInt("ANYSDK_START", 1);
        }
    }
    public void SDKSTART_BUTTON() {
        Application.Quit();
    }
    /// <summary>
    /// 用户中心回调，在该回调方法里处理SDK下列消息触发后的游戏逻辑
    /// login                   登录/切换账号成功        【必接】
    /// initSuc                 SDK初始化成功           【必接】
    /// logoutSuc               退出成功               【必接】
    /// initFail                SDK初始化失败           【必接】
    /// logoutFail              退出失败               【必接】
    /// loginCancel             登录取消               【必接】
    /// loginFail               登录失败               【必接】
    /// logout                  退出回调               【必接】
    /// loginTimeout            登录超时               【必接】
    /// initing                 SDK初始化中             【必接】
    /// inited                  SDK已经初始化           【必接】
    /// networkerror            网络错误               【必接】
    /// showtoolbar             悬浮工具栏显示成功       【必接】
    /// dismisstoolbar          悬浮工具栏消失成功       【必接】
    /// showtoolbarfail         悬浮工具栏显示失败       【必接】
    /// dismisstoolbarfail      悬浮工具栏消失失败       【必接】
    /// showtoolbarincorrectpos 悬浮工具栏位置不正确      【必接】
    /// onGameEvent             与游戏相关的事件回调     【必接】
    /// 示例（js）:UserExternalCall('{code:'0',msg:'{uid=,sessionID=,username=,isSuc=true}'}')
    ///          UserExternalCall('{code:'1'}');
    /// </summary>
    /// <param name="msg"></param>
    void UserExternalCall(string msg) {
        Debug.Log("UserExternalCall");
        // The message is parsed into a dictionary that must hold both "code" and "msg"; a missing
        // key or a non-numeric code throws before any case runs.
        Dictionary<string, string> dic = game.GameUtil.stringToDictionary(msg);
        int code = Convert.ToInt32(dic["code"]);
        string str = dic["msg"];
        test.text += "|" + code;
        switch (code) {
            case 0:  //登录/切换账号成功        【必接】
                // After the channel login notice is requested, denglu is called again with the
                // same fixed login parameters.
                sdk_showLoginNotice();
                //玩家在SDK登录界面点击切换账号成功后，登录成功的过程会有一个event.code=0的回调消息传给游戏的回调方法。点击切换失败，会有一个event.code=1的回调消息。
                //登录成功后会自动切换到SDK自带的登录按钮浮标和防沉迷按钮浮标浮动窗口界面，游戏需将原来游戏自身的登录按钮浮标隐藏，
                //原来游戏提供的切换登录接口需先调用SDK的game.GameUser.getInstance().isFunctionSupported("logout")
                //判断SDK是否已经显示了登录按钮浮标，如true则不做任何处理，否则则需调用logout接口来启动渠道的登录流程。		
                denglu();
                print("a1");
                break;
            case 1://login    必须
                // Code 1 runs sdk_start again, which initializes the SDK and registers both
                // listeners anew.
                sdk_start();
                print("a2");
                break;
            case 2://logoutSuc   必须
                // The game ID follows the SDK's current user, and the save-time label is refreshed
                // for that user if one is logged in.
                TD_static.gameid = game.GameUser.getInstance().getUserID();
                get_save_time();
                print("a3");
                break;
            case 3://initFail    必须
            case 5://logoutFail  必须
            case 6://loginCancel
                print("a4");
                test2.text = "a4";
                break;
            case 7://loginFail
                // A failed login clears the game ID and the save-time label, disables restore and
                // starts the login flow again.
                TD_static.gameid = string.Empty;
                save_time.text = string.Empty;
                huifu_save.interactable = false;
                denglu();
                print("a5");
                break;
            case 8://logout
                print("a6");

                break;
            case 9://loginTimeout
                print("a7");
                break;
            case 10://initing
                print("a8");
                break;
            case 11://inited
                print("a9");
                break;
            case 12://networkerror
                // A network error from the SDK closes the application.
                Application.Quit();
                print("a10");
                break;
            case 13:
                print("a11");
                break;
            case 14:
                print("a12");
                break;
            case 15:
                print("a13");
                break;
            case 16:
                print("a14");
                break;
            case 50007://618必须
                // Code 50007 quits only on channel 000328; on other channels it does nothing.
                if (game.Game.getInstance().getChannelId() == "000328") {
                    Application.Quit();
                }
                break;
            default:
                print("a15");
                break;
        }
    }
    /// <summary>
    /// IAP回调，在该回调方法里处理SDK下列消息触发后的游戏逻辑
    /// paysuccess      支付成功  必接
    /// buysuc          支付成功  必接
    /// payfail         支付失败  必接
    /// buycancel       支付取消  必接
    /// buyfail         支付错误  必接
    /// 示例（js）:IAPExternalCall('{code:'0',msg:''}')
    ///          IAPExternalCall('{code:'1'}');
    /// </summary>
    /// <param name="msg">The message.</param>
    void IAPExternalCall(string msg) {
        Debug.Log("IAPExternalCall(" + msg + ")");
        Dictionary<string, string> dic = game.GameUtil.stringToDictionary(msg);
        // Only code 30001 has an effect; every other payment result passes without action.
        int code = Convert.ToInt32(dic["code"]);
        string str = dic["msg"];
        switch (code) {
            case 0:// 支付成功  paysuccess
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:// 支付失败  payfail
                break;
            case 4:// 支付取消  buycancel
                break;
            case 7:// 支付错误  paymentfailed
                break;
            case 30001://渠道退出回调开关为true后会执行退出代码
                Application.Quit();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 执行登录操作
    /// </summary>
    public void denglu() {
        //--------------通知账号系统进行登录，游戏只需要将下列参数传入，无需其他操作-----------
        Dictionary<string, string> cdata = new Dictionary<string, string>();
        cdata["server_id"] = "1";
        cdata["server_url"] = "http://sdk.login-server.example/api/User/LoginOauth/";
        cdata["key1"] = "1";
        cdata["key2"] = "1";
        // The result of the login arrives later through UserExternalCall, which sdk_start or
        // sdk_init registered as the listener.
        game.GameUser.getInstance().login(cdata);
    }
    /// <summary>
    /// 通知SDK显示防沉迷公告
    /// </summary>
    public void sdk_showLoginNotice() {
        if (game.Game.getInstance().getChannelId() == "000328") {//双线接入时
            Debug.Log("Start showLoginNotice||" + is_showLoginNotice);
            // Channels other than 000328 skip the notice entirely.
            if (!is_showLoginNotice) {
                test.text += "[000328]";
                game.GameUser.getInstance().callFuncWithParam("showLoginNotice", (List<game.GameParam>)null);
                is_showLoginNotice = true;

                Debug.Log("Start showLoginNotice");
            }
        }
    }
    /// <summary>
    /// 显示SDK_残忍回头
    /// </summary>
    public void sdk_showQuitNotice() {
        if (game.Game.getInstance().getChannelId() == "000328") {//双线接入时
            game.GameUser.getInstance().callFuncWithParam("showQuitNotice", (List<game.GameParam>)null);
            Debug.Log("Start showQuitNotice");
        }
    }
    /// <summary>
    /// 执行SDK初始化，并设置SDK相关回调
    /// </summary>
    void sdk_start() {
        string kgame_id = "YOUR_GAME_ID";
        string kangq_key = "YOUR_APP_KEY";
        string kgame_key = "YOUR_PRIVATE_KEY";
        string kserver_url = "http://sdk.login-server.example/api/User/LoginOauth/";
        // The listeners are registered by method name string, so renaming UserExternalCall or
        // IAPExternalCall breaks the link without a compile error.
        game.Game.getInstance().init(kgame_id, kangq_key, kgame_key, kserver_url);

        // 设置用户中心回调监听
        game.GameUser.getInstance().setListener(this, "UserExternalCall");

        // 设置支付回调监听
        game.GameIAP.getInstance().setListener(this, "IAPExternalCall");
    }

    /// <summary>
    /// 重新初始化
    /// </summary>
    public void sdk_init() {
        string kgame_id = "YOUR_GAME_ID";
        string kangq_key = "YOUR_APP_KEY";
        string kgame_key = "YOUR_PRIVATE_KEY";
        string kserver_url = "http://sdk.login-server.example/api/User/LoginOauth/";
        // The SDK is released, the Android activity's reInit method is called through its static
        // mActivity field, and only then is init run again; AndroidJavaClass makes this path
        // usable only on Android.
        game.Game.getInstance().release();
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.game.framework.unity.MainActivity");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("mActivity");
        currentActivity.Call("reInit");
        game.Game.getInstance().init(kgame_id, kangq_key, kgame_key, kserver_url);

        // 设置用户中心回调监听
        game.GameUser.getInstance().setListener(this, "UserExternalCall");

        // 设置支付回调监听
        game.GameIAP.getInstance().setListener(this, "IAPExternalCall");
    }
    //调用用户中心登录接口
    public void button_denglu() {
        // 判断是否已登录，如果已登录则调用平台中心，不是才去登陆
        if (!game.GameUser.getInstance().isLogined()) {
            denglu();
        } else {
            pingtai();
        }
    }
    //调用退出登录接口
    public void button_out_denglu() {
        // Logout is requested only when the SDK reports support for it; the result comes back as a
        // user callback.
        if (game.GameUser.getInstance().isFunctionSupported("logout")) {
            game.GameUser.getInstance().callFuncWithParam("logout", (List<game.GameParam>)null);
        }
    }
    public void button_go_game() {
        // On mobile builds outside TD_static.qdh(), the save is chosen by user ID: the logged-in
        // ID, or else the last ID stored under "shangci"; with neither, the login flow starts and
        // the scene is not activated.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            if (!TD_static.qdh()) {// 如果不是渠道包则不会用渠道ID来区分
                if (game.GameUser.getInstance().isLogined()) {
                    // Storing the ID here is what lets Update and later starts offer the offline
                    // continue path.
                    PlayerPrefs.SetString("shangci", game.GameUser.getInstance().getUserID());
                    TD_static.gameid = game.GameUser.getInstance().getUserID();
                    // Activation only completes once loading has reached 0.9; load_1 keeps
                    // gamestart disabled before that.
                    async.allowSceneActivation = true;
                } else {
                    if (!PlayerPrefs.HasKey("shangci")) {
                        button_denglu();
                    } else {
                        TD_static.gameid = PlayerPrefs.GetString("shangci");
                        async.allowSceneActivation = true;
                    }
                }
                return;
            }
        }
        TD_static.gameid = "GAMEDATASAVE";//如果是单机游戏或者IOS暂时使用原有存档
        async.allowSceneActivation = true;
    }
    public void load_www() {
        StartCoroutine(wwwxml());
    }
    IEnumerator wwwxml() {
        WWW xml = new WWW("http://www.game-server.example/KHD/gamedata.xml");
        yield return xml;
        if (xml.error == null) {
            ReadXMLMono(xml);
            loading_text.text = "网络参数同步";
        } else {
            Debug.Log("错误");
            loading_text.text = string.Empty;
            // On any error the fetch is started again at once through load_www, with no delay or
            // limit, until a request succeeds.
            load_www();
        }
    }
    //网络XML
    void ReadXMLMono(WWW getDate) {
        // 存储Xml文件参数到Xml文档对象里  
        XmlDocument xmlDoc = new XmlDocument();
        // A null resolver stops the document from fetching external resources such as a DTD while
        // loading.
        xmlDoc.XmlResolver = null;
        string xmlString = System.Text.Encoding.UTF8.GetString(getDate.bytes, 0, getDate.bytes.Length);
        // Only a declaration written exactly as this string, including the leading byte-order
        // mark, is removed; any other prefix is left for LoadXml.
        xmlDoc.LoadXml(xmlString.Replace("\uFEFF<?xml version=\"1.0\" encoding=\"UTF-8\"?>", string.Empty));
        // 读取Xml文件   
        XmlNode data = SelectNodeFromXmlDocument(xmlDoc, "game");
        XmlNodeList xmlNodeList = null;
        try {
            xmlNodeList = data.ChildNodes;
        } catch {
            return;

        }
        foreach (XmlNode oneNode in xmlNodeList)       // Data..   
        {
            // Only "data" elements under the root are read, and within them only the listed child
            // names; anything else is ignored.
            if (oneNode.Name == "data") {
                foreach (XmlNode twoNode in oneNode.ChildNodes) {
                    switch (twoNode.Name) {
                        case "guanggao_jin":
                            if (!string.IsNullOrEmpty(twoNode.InnerText)) {
                                // int.Parse is not guarded, so a non-numeric value throws out of
                                // the method and the remaining settings are skipped.
                                int num = int.Parse(twoNode.InnerText);
                                TD_static.GG_J = num;
                                // The static value always takes the parsed number, but PlayerPrefs
                                // is updated only for positive ones: "0" sets GG_J to 0 and keeps
                                // the previously stored preference.
                                if (num > 0) {
                                    PlayerPrefs.SetInt("GG_J", num);
                                }
                            }
                            break;
                        case "guanggao_yin":
                            if (!string.IsNullOrEmpty(twoNode.InnerText)) {
                                int num = int.Parse(twoNode.InnerText);
                                TD_static.GG_Y = num;
                                if (num > 0) {
                                    PlayerPrefs.SetInt("GG_Y", num);
                                }
                            }
                            break;
                        case "obrimex_pay":
                            if (!string.IsNullOrEmpty(twoNode.InnerText)) {
                                int num = int.Parse(twoNode.InnerText);
                                // Unlike the ad values, this one is stored even when it is zero or
                                // negative.
                                PlayerPrefs.SetInt("obrimex_pay", num);
                            }
                            break;
                        case "day_jiangli":
                            if (!string.IsNullOrEmpty(twoNode.InnerText)) {
                                int num = int.Parse(twoNode.InnerText);
                                TD_static.Day_J = num;
                                if (num > 0) {
                                    PlayerPrefs.SetInt("day_jin", num);
                                }
                            }
                            break;
                        case "hp":
                            if (!string.IsNullOrEmpty(twoNode.InnerText)) {
                                // float.Parse uses the current culture, so the decimal separator
                                // may be read differently on devices with another number format.
                                float p = float.Parse(twoNode.InnerText);
                                PlayerPrefs.SetFloat("WEB_HP", p);
                            }
                            break;
                        case "jia":
                            if (!string.IsNullOrEmpty(twoNode.InnerText)) {
                                float p = float.Parse(twoNode.InnerText);
                                PlayerPrefs.SetFloat("WEB_JIA", p);
                            }
                            break;
                        case "JQLJ":
                            if (!string.IsNullOrEmpty(twoNode.InnerText)) {
                                int d = int.Parse(twoNode.InnerText);
                                PlayerPrefs.SetInt("JQLJ", d);
                            }
                            break;
                        case "JQLJ_url":
                            if (!string.IsNullOrEmpty(twoNode.InnerText)) {
                                string p = twoNode.InnerText;
                                PlayerPrefs.SetString("JQLJ_url", p);
                            }
                            break;
                    }
                }
            }
        }
    }
    //选择Xml文件的指定Node  
    public XmlNode SelectNodeFromXmlDocument(XmlDocument XmlDoc, string NodeName) {
        return XmlDoc.SelectSingleNode(NodeName);
    }
    private IEnumerator load_start() {
        // Scene index 1 loads with activation held, so it stays hidden until button_go_game allows
        // it.
        async = SceneManager.LoadSceneAsync(1);
        async.allowSceneActivation = false;
        yield return async;
    }
    private void load_1() {
        // Unity reports at most 0.9 while activation is held, so the bar shows raw progress below
        // that and jumps to full at 0.9; for example 0.45 fills it to 0.45.
        if (async.progress < 0.9f) {
            load_image.fillAmount = async.progress;
            gamestart.interactable = false;//未加载完时禁止点击
        } else {
            load_image.fillAmount = 1;
            // The start button needs a finished load, no save restore in progress and the privacy
            // toggle switched on.
            if (is_www_save && siyinbaohu.isOn) {
                gamestart.interactable = true;
            } else {
                gamestart.interactable = false;
            }
        }
    }
    private void get_save_time() {
        if (game.GameUser.getInstance().isLogined()) {
            string url = "http://www.game-server.example/KHD/gamesave.php";
            WWWForm form = new WWWForm();
            form.AddField("uid", game.GameUser.getInstance().getUserID());
            // The reply to lei 1 is shown as the save time; button_huifu uses lei 2 for the save
            // itself and wangluo_save uses lei 3 for an upload.
            form.AddField("lei", 1);
            StartCoroutine(www_save_time(url, form));
        }
    }
    IEnumerator www_save_time(string u, WWWForm f) {
        WWW www = new WWW(u, f);
        yield return www;
        if (www.error == null) {
            // A body of "null" means no save exists on the server; any other body is shown as it
            // is and enables the restore button.
            if (www.text != "null") {
                save_time.text = www.text;
                huifu_save.interactable = true;
            } else {
                save_time.text = "暂无存档";
                huifu_save.interactable = false;
            }
        } else {
            save_time.text = "读取网络错误";
            huifu_save.interactable = false;
        }
    }
    public void button_huifu() {
        if (game.GameUser.getInstance().isLogined()) {
            string url = "http://www.game-server.example/KHD/gamesave.php";
            WWWForm form = new WWWForm();
            form.AddField("uid", game.GameUser.getInstance().getUserID());
            form.AddField("lei", 2);
            StartCoroutine(www_huifu(url, form));
        }
    }
    IEnumerator www_huifu(string u, WWWForm f) {
        loading_text.text = "正在加载网络存档...请稍等...";
        // While this is false, load_1 keeps the start button disabled so the game cannot start
        // during the download.
        is_www_save = false;
        WWW www = new WWW(u, f);
        yield return www;
        if (www.error == null) {
            if (www.text != "null") {
                GAMEDATASAVE gameseva = IOHelper.yz_save(www.text, typeof(GAMEDATASAVE)) as GAMEDATASAVE;
                // The downloaded save is accepted only if its user_id matches the logged-in user;
                // it then replaces the PlayerPrefs entry under that ID, and the matching
                // "zhandou_save" entry is deleted.
                if (gameseva.user_id == game.GameUser.getInstance().getUserID()) {
                    PlayerPrefs.SetString(game.GameUser.getInstance().getUserID(), www.text);
                    PlayerPrefs.DeleteKey(game.GameUser.getInstance().getUserID() + "zhandou_save");
                    loading_text.text = "网络存档已覆盖!!";
                } else {
                    loading_text.text = "网络存档异常!!";
                }
            } else {
                loading_text.text = "暂无网络存档!!";
            }
        } else {
            loading_text.text = "网络存档下载失败!!";
        }
        // Set again on every outcome, including a failed download.
        is_www_save = true;
    }
    private void jiucundang() {
        // A save under the fixed key GAMEDATASAVE is the pre-account format; button_go_game also
        // uses that key as the game ID on builds without login.
        if (PlayerPrefs.HasKey("GAMEDATASAVE")) {
            text_jcdcl.text = "旧版本存档升级:是否将改存档,绑定账号ID[" + game.GameUser.getInstance().getUserID() + "]?.绑定后即可将存档保存至网络.";
            win_jcdcl.SetActive(true);
        }
    }
    public void button_jcdcl() {
        if (PlayerPrefs.HasKey("GAMEDATASAVE") && game.GameUser.getInstance().isLogined()) {
            // The legacy save is copied to JIU_CUNDANG and to the user's key before the legacy key
            // is deleted, which also stops jiucundang from reopening the window.
            PlayerPrefs.SetString("JIU_CUNDANG", PlayerPrefs.GetString("GAMEDATASAVE"));
            PlayerPrefs.SetString(game.GameUser.getInstance().getUserID(), PlayerPrefs.GetString("GAMEDATASAVE"));
            PlayerPrefs.DeleteKey("GAMEDATASAVE");
            if (game.GameUser.getInstance().isLogined()) {
                string url = "http://www.game-server.example/KHD/onebiaojicz.php";
                WWWForm form = new WWWForm();
                form.AddField("uid", game.GameUser.getInstance().getUserID());
                form.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
                StartCoroutine(www_biaoji_cz(url, form));
            }
        }
    }
    IEnumerator www_biaoji_cz(string u, WWWForm f) {
        WWW www = new WWW(u, f);
        yield return www;
        if (www.error == null) {
            // Only the exact reply "OK" continues the upgrade; any other body is shown after the
            // error text.
            if (www.text == "OK") {
                string save_C = PlayerPrefs.GetString(game.GameUser.getInstance().getUserID());
                GAMEDATASAVE gameseva = IOHelper.yz_save(save_C, typeof(GAMEDATASAVE)) as GAMEDATASAVE;
                // The user ID is stamped into the save before upload, because wangluo_save refuses
                // a save whose user_id differs from the logged-in user.
                gameseva.user_id = game.GameUser.getInstance().getUserID();
                IOHelper.SetData(game.GameUser.getInstance().getUserID(), gameseva);
                wangluo_save(gameseva);
                loading_text.text = "存档升级成功！并且保存至网络!";
            } else {
                loading_text.text = "服务器处理错误!" + www.text;
            }
        } else {
            loading_text.text = "请保持网络通畅环境！" + www.text;
        }
    }
    /// <summary>
    /// Adds nowji over all entries of kejishu; levels 3, 5 and 2 give 10, and an empty list gives
    /// 0.
    /// </summary>
    private int sj_keji(GAMEDATASAVE gameseva) {
        int keji = 0;
        for (int i = 0; i < gameseva.kejishu.Count; i++) {
            keji += gameseva.kejishu[i].nowji;
        }
        return keji;
    }
    /// <summary>
    /// 进行存档至网络
    /// </summary>
    /// <param name="gamesave">玩家游戏数据</param>
    public void wangluo_save(GAMEDATASAVE gamesave) {
        // yz_pass set to true means the upload is blocked; the checks below only add to the label
        // text and never clear the flag.
        bool yz_pass = false;
        Text lab = loading_text;
        lab.text = "ERROR.";
        // A save is flagged when gamebi exceeds zj_jinbi by more than 5000, keyanbi exceeds
        // zj_yinbi at all, or gongji_dqzb is 1: with zj_jinbi 10000, gamebi 15000 passes and 15001
        // is blocked.
        if (gamesave.gamebi > gamesave.zj_jinbi + 5000 || gamesave.keyanbi > gamesave.zj_yinbi || PlayerPrefs.GetInt("gongji_dqzb") == 1) {
            lab.text = "数据异常.";
            yz_pass = true;
        }
        if (!game.GameUser.getInstance().isLogined()) {
            lab.text += "未登录.";
            yz_pass = true;
        } else if (gamesave.user_id != game.GameUser.getInstance().getUserID()) {
            lab.text += "存档保存出现错误";
            yz_pass = true;
        }
        if (!yz_pass) {
            string url = "http://www.game-server.example/KHD/gamesave.php";
            WWWForm form = new WWWForm();
            form.AddField("uid", game.GameUser.getInstance().getUserID());
            form.AddField("sbm", SystemInfo.deviceUniqueIdentifier);
            // The uploaded save is the string stored in PlayerPrefs under the user ID, not a
            // serialization of gamesave, which only supplies the checks, the tech total and the
            // summary.
            form.AddField("save", PlayerPrefs.GetString(game.GameUser.getInstance().getUserID()));
            form.AddField("keji", sj_keji(gamesave));
            form.AddField("lei", 3);
            // The data field is a readable summary of the currencies, built from the same values
            // the checks above used.
            form.AddField("data", "|充金:" + gamesave.tj_cz() + "|金:" + gamesave.gamebi + "|银:" + gamesave.keyanbi + "|战绩金:" + gamesave.zj_jinbi + "|战绩银:" + gamesave.zj_yinbi);
            form.AddField("banben", TD_static.game_bb);
            StartCoroutine(www_wangluo_save(url, form));
        }
    }
    IEnumerator www_wangluo_save(string u, WWWForm f) {
        Text text = loading_text;
        text.text = "正在网络保存...";
        WWW www = new WWW(u, f);
        yield return www;
        if (www.error == null) {
            // Only the exact reply "save_ok" counts as success; any other body is shown after
            // "e:".
            if (www.text == "save_ok") {
                text.text = "网络保存成功";
            } else {
                text.text = "e:" + www.text;
            }
        } else {
            text.text = "网络保存失败";
        }
    }
    public void pingtai() {
        game.GameParam kgp = new game.GameParam(5);
        if (game.GameUser.getInstance().isFunctionSupported("showToolBar")) {
            // The toolbar call is skipped where the SDK does not support showToolBar.
            game.GameUser.getInstance().callFuncWithParam("showToolBar", kgp);
        }
    }
    public void www_siyin() {
        Application.OpenURL("http://z11.privacy-site.example/base/tyhd.html");
    }
    public void siyin_text() {
        // Handler for the privacy toggle; load_1 reads the same toggle each frame, so turning it
        // off disables the start button.
        if (siyinbaohu.isOn) {
            loading_text.text = string.Empty;
            siyinbaohu_sansuo.SetActive(false);
        } else {
            loading_text.text = "请阅读[私隐保护指引]同意并勾选,后进入游戏.";
            siyinbaohu_sansuo.SetActive(true);
        }
    }
}
