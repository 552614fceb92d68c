using System;
using System.Collections.Generic;
using UnityEngine;

//防御塔数据
public class TaData : MonoBehaviour
{
    [Header("塔的资料")]
    public string ta_name;
    public string Ta_jieshao;
    public Sprite Ta_LOGO;
    public TA_FL ta_fl;
    public ShuXing shuxing;
    public int fenzhi;//分支
    public int ta_lv;
    public int moxing;//GameData.Ta的下标
    public int renkou;
    public int mairu_money;
    public int maichu_money;
    public int maichu_money_you;
    public int maichu_money_you_;
    public List<int> Upgrade_weapons = new List<int>();//可进化的塔
    public List<JiNeng> beidong = new List<JiNeng>();//被动技能
    public List<JiNeng> sueiji = new List<JiNeng>();//组合技能

    [Header("部件")]
    public Transform tran;
    public Transform paotai;
    public Transform paokou;
    public Transform paokou_2;
    public Animation paita_donghua;
    public AudioSource shengyin;
    public LeiDa leida;
    public GameObject diji;

    [Header("基础属性")]
    public int JICHU_gongJi;
    public float JICHU_sudu;
    public int JICHU_fanwei;
    public int JICHU_jineng;
    public int DNACANG_MAX;
    public float DNACANG_HUANDAN_sudu;
    public float jingyan_beishu;
    public zidan_leixing zidan_no;
    public zidan_leixing B_zidan_no;
    public zidan_xiaoguo xiaoguo_no;
    public zidan_xiaoguo B_xiaoguo_no;
    public int suoding;//锁定目标方式

    [Header("等级和点数")]
    public int dengji;
    public long exp;
    public long JY_data;//造成的伤害
    public float jingyan_jiacheng;
    public int zong_dengji;
    public int zong_maxdengji;
    public int SJD_Now;//可用点数
    public int ZUEIHOU_gongji;
    public int ZUEIHOU_sudu;
    public int ZUEIHOU_fanwei;
    public int ZUEIHOU_jineng;
    public int Shadi;
    public int shaboss;
    public int jingxian_sy;
    public bool IS_zongJi;
    public bool shengzhi_1;
    public bool shengzhi_2;
    public bool shengzhi_3;
    public bool shengzhi_4;

    [Header("加成")]
    public float jichu_gongji2;
    public float jichu_sudui2;
    public float jichu_fanwei2;
    public float jichu_jineng2;
    public int JIACHENG_gongji;
    public float JIACHENG_sudu;
    public int JIACHENG_fanwei;
    public int JIACHENG_jineng;
    public int JIACHENG_Po_jia;
    public int JIACHENG_B_lv;
    public float JIACHENG_B_shang;
    public int JIACHENG_DNACANG_MAX;
    public float JIACHENG_DNACANG_HUANDAN_sudu;
    public int JIACHENG_GongJiMuBiaoShu;
    public int JIACHENG_MAXDENGJI;
    public int x_gj;//星科技加成
    public float x_gs;
    public int x_fw;
    public float x_hd;
    public int x_dc;
    public int x_zh;

    [Header("总属性")]
    public int zong_Gongji;
    public int zong_sudu;
    public float zong_fanwei;
    public int zong_jineng;
    public int zong_pojia;
    public int zong_baoji_lv;
    public int zong_baoji_sh;
    public int zong_dancangmax;
    public float zong_huandansudu;
    [NonSerialized]
    public du zong_texiao_du;
    [NonSerialized]
    public bing zong_texiao_bing;
    public int DANCANG;//弹仓
    public float get_cd;

    [Header("光环")]
    public int Guanghuan_gongji;
    public float Guanghuan_gongji_time;
    public float Guanghuan_sudu;
    public float Guanghuan_sudu_time;
    public int Guanghuan_fanwei;
    public float Guanghuan_fanwei_time;
    public int Guanghuan_jineng;
    public float Guanghuan_jineng_time;
    public float Guanghuan_chongneng;
    public float Guanghuan_chongneng_time;
    public Dictionary<string, int> xkj_GH_gongji = new Dictionary<string, int>();
    public Dictionary<string, float> xkj_GH_gongji_time = new Dictionary<string, float>();
    public Dictionary<string, float> xkj_GH_sudu = new Dictionary<string, float>();
    public Dictionary<string, float> xkj_GH_sudu_time = new Dictionary<string, float>();
    public Dictionary<string, int> xkj_GH_fanwei = new Dictionary<string, int>();
    public Dictionary<string, float> xkj_GH_fanwei_time = new Dictionary<string, float>();
    public Dictionary<string, int> xkj_GH_jineng = new Dictionary<string, int>();
    public Dictionary<string, float> xkj_GH_jineng_time = new Dictionary<string, float>();
    public Dictionary<string, float> xkj_GH_chongneng = new Dictionary<string, float>();
    public Dictionary<string, float> xkj_GH_chongneng_time = new Dictionary<string, float>();

    [Header("BUFF")]
    public JiLi jili;
    public Guwu guwu;
    public ChengZhang chengzhang;
    public Tounao tounao;
    public Fanwei fanwei;
    public float tuhao_jc_xs;
    public float tuhao_jc_time;
    public int linhun_BUFF_time;
    public int Tkuaijian_nowtime;
    public float Tkuaijian_JC;

    //技能(为空则没有)
    [NonSerialized] public JiNeng shuangqiang, yuansu, tuyuansu, jiaxin, shengzhi, kuaijian, danyaotoufang, Cyuyan, xuqiu, shangban;
    [NonSerialized] public JiNeng you, dianciti, xingyun, linhun, jisuzhadan, zhansha, shouji, xingbiao, zhuangtian, tongji;
    [NonSerialized] public JiNeng dongneng, chudian, dianci, jingxian, zaoleipi, dianliao, dianji, fadian, dianchi, xstc;
    [NonSerialized] public JiNeng hlqk, bsyz, yetifushi, dyck, cyjx, gxfc, fengyuansu, shueiyuansu, huoyuansu, silie;
    [NonSerialized] public JiNeng dongjie, huoyanxianji, texiao_tuhao, texiao_huihuo, shangkou, zhisi, she, poduen, huo, zhuanquan;
    [NonSerialized] public JiNeng ZS_HJ, ZS_MK, ZS_RD, ZS_XR, ZS_XF, sougua, lianshe, ranshao, hailiang, guafeng;
    [NonSerialized] public JiNeng dadi, fennu, sueijia;
    [NonSerialized]
    public du TeXiao_Du;
    [NonSerialized]
    public bing TeXiao_Bing;
    [NonSerialized]
    public lixi texiao_lixi;
    [NonSerialized]
    public longjuanfeng texiao_longjuanfeng;

    [Header("技能数值")]
    public bool wushihuduen;//无视护盾
    public bool chuchai;
    public bool texiao_huihuo_IS;
    public int texiao_huihuo_tb;
    public float texiao_tuhao_xs;
    public float texiao_tuhao_cx;
    public float texiao_tuhao_cd;
    public int texiao_tuhao_nowcd;
    public int texiao_tuhao_tb;
    public int yuansuli;
    public float kuaijian_xs;
    public int kuaijian_time_now;
    public int danyaotoufang_xs;
    public int danyaotoufang_time_now;
    public float Cyuyan_sh;
    public float Cyuyan_fw;
    public int Cyuyan_jk;
    public float Cyuyan_time_now;
    public int xuqiu_time_now;
    public float shangban_sh;
    public int shangban_kang;
    public float dianciti_x;
    public int xingyun_L;
    public long xingyun_X;
    public int zhansha_xishu;
    public int tongji_xishu;
    public int tongji_hujia;
    public long chudian_sh;
    public int dianji_DL;
    public float fadian_l;
    public int dianchi_l;
    public float yetifushi_X;
    public float yetifushi_T;
    public int gxfc_L;
    public float fengyuansu_xs;
    public float shueiyuansu_xs;
    public int texiao_silie_xs;
    public int texiao_dongjie_xs;
    public float texiao_xianji_xs;
    public int texiao_shang_L;
    public int texiao_shang_BUFF;
    public float texiao_shang_G;
    public float texiao_shang_Z;
    public int texiao_zhisi_L;
    public float texiao_zhisi_S;
    public int texiao_poduen;
    public int Texiao_huo;
    public float Texiao_huo_gd;
    public int Texiao_zhuanquan;
    public float texiao_zhuanquan_sh;
    public int Texiao_duenji;
    public int texiao_sougua;
    public int texiao_sougua_xs;
    public int texiao_tanshe;
    public int texiao_guafeng_xishu;
    public int texiao_guafeng_chufalv;
    public float texiao_dadi;
    public int texiao_sueijia_jl;
    public int texiao_sueijia_xishu;

    void Awake()
    {
        tran = transform;
    }
    void OnEnable()
    {
        CHI.Get_CHI.CHI_Tadata[GetInstanceID().ToString()] = this;
    }
    void OnDisable()
    {
        CHI.Get_CHI.CHI_Tadata.Remove(GetInstanceID().ToString());
    }
    //开火:冷却,弹仓换弹,雷达目标
    void Update()
    {
        throw new NotImplementedException();
    }
    //按技能重建数据
    public void NEW()
    {
        throw new NotImplementedException();
    }
    //计算总属性
    public void z_data()
    {
        throw new NotImplementedException();
    }
    public void ZJJN()
    {
        throw new NotImplementedException();
    }
    public void cd2(float cd)
    {
        throw new NotImplementedException();
    }
    public void void_shengzhi()
    {
        throw new NotImplementedException();
    }
    public void jingxian_js(int renkou)
    {
        throw new NotImplementedException();
    }
    public void linhun_chufa(int renkou)
    {
        throw new NotImplementedException();
    }
}
