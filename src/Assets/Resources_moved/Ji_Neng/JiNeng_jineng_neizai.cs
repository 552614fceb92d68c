/*
 * Sets up per-skill state on the JiNeng's owning tadata and applies stat bonuses to it. Most
 * methods follow one pattern: if the matching slot on tadata does not yet point at this JiNeng,
 * they claim it and allocate jineng_int/jineng_float arrays sized for that skill, then write the
 * call's parameters into fixed indices. Some methods also register tadata once in shared GameData
 * lists. The stat methods add to JIACHENG_ totals. The aura methods find nearby colliders tagged
 * "Ta" on layer mask 256 within half of zong_fanwei and write buffs into each one's TaData.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class JiNeng 
{
    #region 技能
    /// <summary>
    /// Claims the slot only when it points elsewhere, so calling this again while it is already
    /// held changes nothing.
    /// </summary>
    void shuangqiang()
    {       
        if(tadata.shuangqiang!=this)
        {tadata.shuangqiang=this;}
    }

    /// <summary>
    /// suoding is set to 3 only when the slot is first claimed, so later calls leave any changed
    /// value alone.
    /// </summary>
    void yuansu()
    {     
        if(tadata.yuansu!=this)
        {tadata.yuansu=this;tadata.suoding=3;}
    }
    /// <summary>
    /// The arrays are allocated only when the slot is first claimed, so repeated calls overwrite
    /// the same indices. jineng_int[2] is not written here.
    /// </summary>
    void tuyuansu(float xs,int time,int cf,int fw)
    {       
        if(tadata.tuyuansu!=this)
        {tadata.tuyuansu=this;jineng_float=new float[1];jineng_int=new int[4];}
        jineng_float[0]=xs;jineng_int[0]=time;jineng_int[1]=cf;jineng_int[3]=fw;
    }
    /// <summary>
    /// wushihuduen is switched on only when the slot is first claimed.
    /// </summary>
    void jiaxin()
    {     
        if(tadata.jiaxin!=this)
        {tadata.jiaxin=this;tadata.wushihuduen=true;}
    }
    void shengzhi()
    {         
        if(tadata.shengzhi!=this)
        {tadata.shengzhi=this;}
    }
    /// <summary>
    /// The layout is float[0] for the factor and int[0] for the time. Example: if
    /// TD_static.teshu(TA_FL.实习生) returns 10, the factor is 1-0.2=0.8, so time 100 becomes 80.
    /// </summary>
    void kuaijian(int time,float xs)
    {    
        if(tadata.kuaijian!=this)
        {tadata.kuaijian=this;jineng_float=new float[2];jineng_int=new int[1];}
        jineng_float[0]=xs;
        // The strengthening bonus is added on top of xs after xs is stored, so it is applied on
        // every call, not just the first.
        if(game_xkj.qh_kuaijian){jineng_float[0]+=game_xkj.qh_kuaijian_x;}
        jineng_int[0]=(int)(time*(1-TD_static.teshu(TA_FL.实习生)*0.02f));
    }
    /// <summary>
    /// The time is scaled before the qh_danyaotoudi_x reduction. With teshu at 10 and T=100, int[0]
    /// is 80 minus that amount.
    /// </summary>
    void danyaotoufang(int T,int xs)
    {     
        if(tadata.danyaotoufang!=this)
        {tadata.danyaotoufang=this;jineng_int=new int[2];jineng_float=new float[1];}
        jineng_int[0]=(int)(T*(1-TD_static.teshu(TA_FL.实习生)*0.02f));
        if(game_xkj.qh_danyaotoudi){jineng_int[0]-=game_xkj.qh_danyaotoudi_x;}
        jineng_int[1]=xs;
    }
    /// <summary>
    /// When tadata is set and chuchai is true, sh is halved before it is stored. int[0] holds the
    /// scaled time, int[1] fw, float[1] the damage and float[2] jk plus any strengthening bonus.
    /// </summary>
    void Cyuyan(int time,int fw,float sh,float jk)
    {       
        if(tadata.Cyuyan!=this)
        {tadata.Cyuyan=this;jineng_int=new int[2];jineng_float=new float[3];}
        jineng_int[0]=(int)(time*(1-TD_static.teshu(TA_FL.实习生)*0.02f));jineng_int[1]=fw;
        if(tadata&&tadata.chuchai){sh/=2;}
        jineng_float[1]=sh;
        jineng_float[2]=jk;
        if(game_xkj.qh_Cyuyan){jineng_float[2]+=game_xkj.qh_Cyuyan_x;}
    }
    /// <summary>
    /// The halving for chuchai uses integer division, so an odd sh is rounded down; for example, 7
    /// becomes 3. The qh_xuqiu bonus is added after halving, so it is not halved.
    /// </summary>
    void xuqiu(int sh,int buff,int time)
    {       
        if(tadata.xuqiu!=this)
        {tadata.xuqiu=this;jineng_int=new int[3];jineng_float=new float[1];}
        if(tadata&&tadata.chuchai){sh/=2;}
        jineng_int[0]=sh;
        if(game_xkj.qh_xuqiu){jineng_int[0]+=game_xkj.qh_xuqiu_x;}
        jineng_int[1]=buff;jineng_int[2]=(int)(time*(1-TD_static.teshu(TA_FL.实习生)*0.02f));
    }
    /// <summary>
    /// Only sh is halved under chuchai; kang is stored as given.
    /// </summary>
    void shangban(float sh,float kang)
    { 
        if(tadata.shangban!=this)
        {tadata.shangban=this;jineng_float=new float[2];}
        if(tadata&&tadata.chuchai){sh/=2;}
        jineng_float[0]=sh;jineng_float[1]=kang;
    }
    void you()
    {         
        if(tadata.you!=this)
        {tadata.you=this;}
    }
    void dianciti(float x)
    {       
        if(tadata.dianciti!=this)
        {tadata.dianciti=this;jineng_float=new float[1];}
        jineng_float[0]=x;
    }
    void xingyun(int L,float x)
    {       
        if(tadata.xingyun!=this)
        {tadata.xingyun=this;jineng_int=new int[1];jineng_float=new float[1];}
        jineng_int[0]=L;jineng_float[0]=x;
    }
    /// <summary>
    /// Three ints are allocated, but only indices 0 and 1 are written here.
    /// </summary>
    void linhun(int SD,int time)
    {  
        if(tadata.linhun!=this)
        {tadata.linhun=this;jineng_int=new int[3];jineng_float=new float[1];}
        jineng_int[0]=SD;jineng_int[1]=time;
    }
    void jisuzhadan(int L)
    {     
        if(tadata.jisuzhadan!=this)
        {tadata.jisuzhadan=this;jineng_int=new int[1];}
        jineng_int[0]=L;
    }
    /// <summary>
    /// The 40 points of JIACHENG_Po_jia are added on every call, not only when the slot is first
    /// claimed, so repeated calls stack.
    /// </summary>
    void zhansha(float xishu)
    {       
        if(tadata.zhansha!=this)
        {tadata.zhansha=this;jineng_float=new float[1];}
        jineng_float[0]=xishu;tadata.JIACHENG_Po_jia+=40;
    }
    void shouji(int xishu)
    {     
        if(tadata.shouji!=this)
        {tadata.shouji=this;jineng_int=new int[1];}
        jineng_int[0]=xishu;
    }
    void xingbiao()
    {     
        if(tadata.xingbiao!=this)
        {tadata.xingbiao=this;}
    }
    /// <summary>
    /// The qh_zhuangtian1 bonus is folded into xishu before it is stored in int[0].
    /// </summary>
    void zhuangtian(int xishu)
    {       
        if(tadata.zhuangtian!=this)
        {tadata.zhuangtian=this;jineng_int=new int[1];}
        if(game_xkj.qh_zhuangtian1){xishu+=game_xkj.qh_zhuangtian1_x;}
        jineng_int[0]=xishu;
    }
    void tongji(int xishu,int hujia)
    {       
        if(tadata.tongji!=this)
        {tadata.tongji=this;jineng_int=new int[2];}
        jineng_int[0]=xishu;jineng_int[1]=hujia;
    }
    void dongneng(int JL)
    {         
        if(tadata.dongneng!=this)
        {tadata.dongneng=this;jineng_int=new int[1];}
        jineng_int[0]=JL;
    }
    /// <summary>
    /// Unlike the other slots, this one is assigned unconditionally on every call.
    /// </summary>
    void chudian()
    {
        tadata.chudian=this;
    }
    void dianci()
    {
        tadata.dianci=this;
    }
    /// <summary>
    /// JIACHENG_DNACANG_HUANDAN_sudu is overwritten, not added to, so only the latest call counts.
    /// Example: base speed 2 with jc 0.5 plus a 0.1 bonus gives 2*0.6=1.2.
    /// </summary>
    void jineng_chongnengqianghua(float jc)
    {     
        if(game_xkj.qh_chongneng1){jc+=game_xkj.qh_chongneng1_x;}
        if(game_xkj.qh_chongneng2){jc+=game_xkj.qh_chongneng2_x;}
        tadata.JIACHENG_DNACANG_HUANDAN_sudu=tadata.DNACANG_HUANDAN_sudu*jc;
    }
    /// <summary>
    /// The slot is claimed only while it is empty (null), not when it points at another JiNeng, and
    /// the array is allocated only then.
    /// </summary>
    void jineng_jingxian(int SD)
    {
        if(tadata.jingxian==null)
        {
            tadata.jingxian=this;
            jineng_int=new int[1];
        }
        jineng_int[0]=SD;
    }
    /// <summary>
    /// S is scaled by dian_lengque_x before it is stored as a float in float[1]. float[0] adds 0.01
    /// per point of Keji("电-超负荷"); for example, DL 0.5 with Keji 20 gives 0.7.
    /// </summary>
    void jineng_zaoleipi(int S,float DL)
    {       
        if(game_xkj.dian_lengque){S=(int)(S*game_xkj.dian_lengque_x);}
        if(tadata.zaoleipi==null)
        {
            tadata.zaoleipi=this;
            jineng_float=new float[3];jineng_int=new int[1];
        }
        jineng_float[0]=DL+TD_static.Keji("电-超负荷")*0.01f;jineng_float[1]=S;
    }
    void jineng_dianliao(int S,float DL)
    {     
        if(game_xkj.dian_lengque){S=(int)(S*game_xkj.dian_lengque_x);}
        if(tadata.dianliao==null)
        {
            tadata.dianliao=this;
            jineng_float=new float[3];
        }
        jineng_float[0]=DL+TD_static.Keji("电-超负荷")*0.01f;jineng_float[1]=S;
    }
    /// <summary>
    /// The Keji bonus uses integer division, so Keji 20 adds 6. Both xiaoguo_no fields are set to
    /// 弹跳攻击 before T is passed to jineng_xiaoguo_tanshe.
    /// </summary>
    void jineng_dianji(int T,int DL)
    {        
        if(tadata.dianji==null)
        {
            tadata.dianji=this;
            jineng_int=new int[1];
        }
        jineng_int[0]=DL+TD_static.Keji("电-超负荷")/3;
        tadata.xiaoguo_no=zidan_xiaoguo.弹跳攻击;tadata.B_xiaoguo_no=zidan_xiaoguo.弹跳攻击;
        jineng_xiaoguo_tanshe(T);
    }
    /// <summary>
    /// tadata is added to max_cdian only when the slot is first claimed, so it is listed once.
    /// fadian_l accumulates DL plus any bonus on every call.
    /// </summary>
    void jineng_fadian(float DL)
    {
        if(game_xkj.fadian){DL+=game_xkj.fadian_x;}
        if(tadata.fadian==null)
        {
            GameData.gamedata.max_cdian.Add(tadata);
            tadata.fadian=this;
            jineng_float=new float[1];
        }
        tadata.fadian_l+=DL;
    }
    /// <summary>
    /// tadata is added to max_dian once on first claim. dianchi_l accumulates on every call, and
    /// the top bar's dianliang display is refreshed afterwards.
    /// </summary>
    void jineng_dianchi(int DL)
    {
        if(game_xkj.dianchi){DL+=game_xkj.dianchi_x;}
        if(tadata.dianchi==null)
        {            
            GameData.gamedata.max_dian.Add(tadata);
            tadata.dianchi=this;
            jineng_int=new int[1];
        }
        tadata.dianchi_l+=DL;
        GameData.gamedata.ui_top.ui_dianliang();
    }
    /// <summary>
    /// The null check keeps tadata from being added to Gs_xstc more than once.
    /// </summary>
    void jineng_xunsutianchong()
    {       
        if(tadata.xstc==null)
        {
            GameData.gamedata.Gs_xstc.Add(tadata);
            tadata.xstc=this;
        }
    }
    void jineng_huoliquankai()
    {     
        if(tadata.hlqk!=this)
        {tadata.hlqk=this;}
    }
    void jineng_beishueiyizhan()
    {     
        if(tadata.bsyz!=this)
        {tadata.bsyz=this;}
    }
    /// <summary>
    /// Both values grow with TD_static.ZhongJi(TA_FL.喷射). At 2 they give yetifushi_X=0.7 and
    /// yetifushi_T=3. They are recomputed on every call.
    /// </summary>
    void jineng_yetifushi()
    {     
        if(tadata.yetifushi!=this)
        {tadata.yetifushi=this;jineng_float=new float[2];}
        tadata.yetifushi_X=0.5f+TD_static.ZhongJi(TA_FL.喷射)*0.1f;
        tadata.yetifushi_T=2f+TD_static.ZhongJi(TA_FL.喷射)*0.5f;
    }
    /// <summary>
    /// As with the other list registrations, the null slot check makes the Gs_dyck entry happen
    /// only once.
    /// </summary>
    void jineng_danyaocangku()
    {       
        if(tadata.dyck==null)
        {
            GameData.gamedata.Gs_dyck.Add(tadata);
            tadata.dyck=this;
        }
    }
    void jineng_chaoyuejixian()
    {       
        if(tadata.cyjx==null)
        {
            GameData.gamedata.Gs_cyjx.Add(tadata);
            tadata.cyjx=this;
        }
    }
    /// <summary>
    /// gxfc_L is recomputed from ZhongJi(TA_FL.资源)*2 on every call, even though jineng_int is
    /// allocated only on first claim.
    /// </summary>
    void jineng_gongxifacai()
    {     
        if(tadata.gxfc!=this)
        {tadata.gxfc=this;jineng_int=new int[1];}
        tadata.gxfc_L=TD_static.ZhongJi(TA_FL.资源)*2;
    }
    void jineng_fengyuansu(float xs)
    { 
        if(tadata.fengyuansu!=this)
        {tadata.fengyuansu=this;jineng_float=new float[2];}
        jineng_float[0]=xs;

    }
    void jineng_shueiyuansu(float xs)
    {
        if(tadata.shueiyuansu!=this)
        {tadata.shueiyuansu=this;jineng_float=new float[2];}
        jineng_float[0]=xs;
    }
    void jineng_huoyuansu(float sh)
    {     
        if(tadata.huoyuansu!=this)
        {tadata.huoyuansu=this;jineng_float=new float[2];}
        jineng_float[0]=sh;
    }

    void jineng_silie(float xs)
    {     
        if(tadata.silie!=this)
        {tadata.silie=this;jineng_float=new float[1];}
        jineng_float[0]=xs;
    }
    void jineng_dongjie(float xs)
    {     
        if(tadata.dongjie!=this)
        {tadata.dongjie=this;jineng_float=new float[1];}
        jineng_float[0]=xs;
    }
    void jineng_huoyanxianji(int L,float xs)
    {       
        if(tadata.huoyanxianji!=this)
        {tadata.huoyanxianji=this;jineng_int=new int[1];jineng_float=new float[1];}
        jineng_int[0]=L;jineng_float[0]=xs;
    }
    /// <summary>
    /// On first claim this JiNeng is also added to hao_kjj, and hao_kuaijie_ is called. Afterwards
    /// int[0..2] hold cx, cd and tb, and float[0] holds xs; float[1] is written by zd_tuhao.
    /// </summary>
    void jineng_tuhao(int cx,int cd,int tb,float xs)
    {     
        if(tadata.texiao_tuhao!=this)
        {tadata.texiao_tuhao=this;jineng_int=new int[3];jineng_float=new float[2];GameData.gamedata.hao_kjj.Add(this);GameData.gamedata.hao_kuaijie_();}
        jineng_int[0]=cx;jineng_int[1]=cd;jineng_int[2]=tb;
        jineng_float[0]=xs;
    }
    /// <summary>
    /// The effect fires only while texiao_tuhao_nowcd is zero or below, and only if money is
    /// strictly greater than the cost; equal money fails. On success it deducts the cost, refreshes
    /// the money UI, plays a sound and stores the cooldown in float[1].
    /// </summary>
    void zd_tuhao()
    {
        if(0>=tadata.texiao_tuhao_nowcd)
        {
            if(GameData.gamedata.money>tadata.texiao_tuhao_tb)
            {
                GameData.gamedata.money-=tadata.texiao_tuhao_tb;
                GameData.gamedata.ui_top.ui_new_money();
                GameData.gamedata.gamesource.playsource(21,0.5f,1f);
                jineng_float[1]=tadata.texiao_tuhao_cd;
                // Layer mask 256 together with the "Ta" tag check selects the affected objects
                // within half of zong_fanwei, and each of them receives the buff.
                Collider[] colliders =Physics.OverlapSphere(tadata.transform.position, tadata.zong_fanwei/2,256);
                string tag ="Ta";
                for (int item = 0; item < colliders.Length; item++)
                {
                    if (colliders[item].CompareTag (tag))
                    {
                        TaData td2=CHI.Get_CHI.GetChi_Tadata(colliders[item].gameObject );            
                        // The factor is xs plus zong_jineng/4000, capped at 2. For example, xs 1.2
                        // with zong_jineng 4000 gives 2.2, which is clamped to 2.
                        td2.tuhao_jc_xs=tadata.texiao_tuhao_xs+tadata.zong_jineng/4000f;
                        if(td2.tuhao_jc_xs>2)
                        {td2.tuhao_jc_xs=2;}                        
                        td2.tuhao_jc_time=tadata.texiao_tuhao_cx;
                        GameData.gamedata.chu_GameObject(GameData.gamedata.Texiao_on[41],td2.transform.position,td2.transform.rotation);                        
                        td2.NEW();
                    }
                }            
            }
            else
            {
                // When funds are short, a red hint is shown with a different sound, and the
                // cooldown and money are left unchanged.
                GameData.gamedata.ui_top.top_tishi("铜币不足",Color.red);
                GameData.gamedata.gamesource.playsource (1,1f,1f);
            }
        }
    }
    /// <summary>
    /// jineng_bool is set only on first claim, when qiankun is on or ta_name is "间谍-3".
    /// </summary>
    void jineng_huihuo(int tb,float xs,int tg)
    {       
        if(tadata.texiao_huihuo!=this)
        {
            tadata.texiao_huihuo=this;jineng_int=new int[1];jineng_float=new float[1];
            if(GameData.gamedata.game_xkj.qiankun||tadata.ta_name=="间谍-3"){jineng_bool=true;}
        }
        // jineng_xiaoguo_duochongjian adds to the target count, so each call in the active branch
        // adds tg again. The inactive branch passes 0, which adds nothing.
        if(tadata.texiao_huihuo_IS)
        {
            jineng_int[0]=tb;
            jineng_float[0]=xs;
            tadata.zidan_no=zidan_leixing.钱; tadata.B_zidan_no=zidan_leixing.钱;
            tadata.shuxing=ShuXing.水;
            jineng_xiaoguo_duochongjian(tg);
        
        }
        else
        {
            jineng_int[0]=0;
            jineng_float[0]=0f;
            tadata.zidan_no=zidan_leixing.石头; tadata.B_zidan_no=zidan_leixing.石头;
            tadata.shuxing=ShuXing.地;
            jineng_xiaoguo_duochongjian(0);
        }
    }
    /// <summary>
    /// The lixi object is created once from the first xs; later xs values are ignored. The IS_lixi
    /// flag makes the list insertion happen only once per activation.
    /// </summary>
    void jineng_lixi(float xs)
    {    
        if(tadata.texiao_lixi==null){tadata.texiao_lixi=new lixi(xs);}
        if(tadata.texiao_lixi.IS_lixi==false)
        {
            tadata.texiao_lixi.IS_lixi=true;
            // Removing before adding ensures bo_money_xs never holds this lixi twice.
            GameData.gamedata.gamechuguai.bo_money_xs.Remove(tadata.texiao_lixi);
            GameData.gamedata.gamechuguai.bo_money_xs.Add(tadata.texiao_lixi);
            GameData.gamedata.ui_top.ui_new_money();
        }
    }
    #endregion
    #region 内在效果
    /// <summary>
    /// The bonus depends on the exact game speed in UI_BIANSU.SU: 2, 2.5 and 3 add 10%, 20% and 30%
    /// of jichu_jineng2. For example, 150 at 2.5 adds 30. Any other speed adds nothing.
    /// </summary>
    void jineng_xiaoguo_jiasubuchang()
    {
        if(UI_BIANSU.SU==2f)
        {tadata.JIACHENG_jineng+=(int)(tadata.jichu_jineng2*0.1f);}
        else if(UI_BIANSU.SU==2.5f)
        {tadata.JIACHENG_jineng+=(int)(tadata.jichu_jineng2*0.2f);}
        else if(UI_BIANSU.SU==3f)
        {tadata.JIACHENG_jineng+=(int)(tadata.jichu_jineng2*0.3f);}
    }
    void jineng_xiaoguo_shang(int L,int BUFF,float G,float Z)
    {
        if(tadata.shangkou!=this)
        {
            tadata.shangkou=this;jineng_int=new int[2];jineng_float=new float[2];
        }
        jineng_int[0]=L;jineng_int[1]=BUFF;
        jineng_float[0]=G;jineng_float[1]=Z;

    }
    void jineng_xiaoguo_si(int L,float S)
    {     
        if(tadata.zhisi!=this)
        {tadata.zhisi=this;jineng_int=new int[1];jineng_float=new float[1];}
        jineng_int[0]=L;jineng_float[0]=S;
    }
    void jineng_xiaoguo_she(float xishu)
    {   
        if(tadata.she!=this)
        {tadata.she=this;jineng_float=new float[1];}
        jineng_float[0]=xishu;
    }
    void jineng_xiaoguo_poduen(int xishu)
    {     
        if(tadata.poduen!=this)
        {tadata.poduen=this;jineng_int=new int[1];}
        jineng_int[0]=xishu;
    }
    /// <summary>
    /// Both values are added to running totals, so repeated calls stack.
    /// </summary>
    void jineng_xiaoguo_baoji(int bjl,float bjsh)
    {
        tadata.JIACHENG_B_lv+=bjl;
        tadata.JIACHENG_B_shang+=bjsh;
    }
    /// <summary>
    /// The qh_gongsu bonuses are folded into xishu before it multiplies jichu_sudui2.
    /// </summary>
    void jineng_xiaoguo_sudu(float xishu)
    {
        if(game_xkj.qh_gongsu1){xishu+=game_xkj.qh_gongsu1_x;}
        if(game_xkj.qh_gongsu2){xishu+=game_xkj.qh_gongsu2_x;}
        tadata.JIACHENG_sudu+=tadata.jichu_sudui2*xishu;
    }
    void jineng_xiaoguo_duochongjian(int xishu)
    {
        tadata.JIACHENG_GongJiMuBiaoShu+=xishu;
    }
    void jineng_xiaoguo_qianghuagongji(float xishu)
    {
        tadata.JIACHENG_gongji+=(int)(tadata.jichu_gongji2*xishu);
    }
    void jineng_xiaoguo_tance(float xishu)
    {
        if(game_xkj.qh_fanwei1){xishu+=game_xkj.qh_fanwei1_x;}
        if(game_xkj.qh_fanwei2){xishu+=game_xkj.qh_fanwei2_x;}
        tadata.JIACHENG_fanwei+=(int)(tadata.jichu_fanwei2*xishu);
    }
    /// <summary>
    /// The du object is created once and bound to tadata. du_sh accumulates
    /// (int)(sh_gd+zong_jineng*sh_xishu); for example, 10 plus 200*0.5 adds 110. du_time is
    /// replaced on every call.
    /// </summary>
    void jineng_xiaoguo_du(int sh_gd,float sh_xishu,float time)
    {
        if(tadata.TeXiao_Du==null)
        {
            tadata.TeXiao_Du=new du();
            tadata.TeXiao_Du.tadata=tadata;
        }
        tadata.TeXiao_Du.du_sh+=(int)(sh_gd+tadata.zong_jineng*sh_xishu);
        tadata.TeXiao_Du.du_time=time;
    }
    /// <summary>
    /// Only a larger sh replaces the stored value, and bing_time changes only together with it.
    /// sh_xishu accumulates on every call.
    /// </summary>
    void jineng_xiaoguo_bing(float time,float sh,float sh_xishu)
    {
        if(tadata.TeXiao_Bing==null)
        {
            tadata.TeXiao_Bing=new bing();
        }
        if(tadata.TeXiao_Bing.bing_sh<sh)
        {
            tadata.TeXiao_Bing.bing_sh=sh;
            tadata.TeXiao_Bing.bing_time=time;
        }
        tadata.TeXiao_Bing.sh_xishu+=sh_xishu;
    }
    void jineng_xiaoguo_chuantou()
    {
        tadata.xiaoguo_no=zidan_xiaoguo.穿透;tadata.B_xiaoguo_no=zidan_xiaoguo.暴击穿透; 
    }
    void jineng_xiaoguo_baozha()
    {
        tadata.xiaoguo_no=zidan_xiaoguo.爆炸;tadata.B_xiaoguo_no=zidan_xiaoguo.暴击爆炸; 
    }
    void jineng_xiaoguo_ranshaoping()
    {
        tadata.xiaoguo_no=zidan_xiaoguo.燃烧瓶;tadata.B_xiaoguo_no=zidan_xiaoguo.燃烧瓶; 
    }
    void jineng_xiaoguo_lengdongping()
    {
        tadata.xiaoguo_no=zidan_xiaoguo.冷冻瓶;tadata.B_xiaoguo_no=zidan_xiaoguo.冷冻瓶; 
    }
    /// <summary>
    /// The added capacity is never less than 1. For example, DNACANG_MAX 5 times 0.1 truncates to
    /// 0, which is raised to 1.
    /// </summary>
    void jineng_xiaoguo_dancang(float xishu)
    {
        if(game_xkj.qh_dancang1){xishu+=game_xkj.qh_dancang1_x;}
        int DC=(int)(tadata.DNACANG_MAX*xishu);
        if(DC<=0){DC=1;}
        tadata.JIACHENG_DNACANG_MAX+=DC;
    }
    /// <summary>
    /// Unlike the other slot methods, these values are added with +=, so repeated calls stack on
    /// top of the zeroed arrays from the first claim.
    /// </summary>
    void jineng_xiaoguo_huogong(int sh_gd,float sh_xishu)
    {
        if(tadata.huo!=this)
        {tadata.huo=this;jineng_float=new float[1];jineng_int=new int[1];}
        jineng_float[0]+=sh_xishu;jineng_int[0]+=sh_gd;
    }
    void jineng_xiaoguo_jineng(float xishu)
    {
        tadata.JIACHENG_jineng+=(int)(tadata.jichu_jineng2*xishu);
    }
    void jineng_xiaoguo_pojia(int xishu)
    {
        tadata.JIACHENG_Po_jia+=xishu;
    }
    void jineng_xiaoguo_zhuanquan(int xishu,float xishu_sh)
    {
        if(tadata.zhuanquan!=this)
        {tadata.zhuanquan=this;jineng_int=new int[1];jineng_float=new float[1];}
        jineng_int[0]=xishu;jineng_float[0]=xishu_sh;
    }
    void jineng_xiaoguo_xuanyun(int xishu)
    {
        tadata.Texiao_duenji+=xishu;
    }
    void jineng_xiaoguo_jianshe()
    {
        tadata.xiaoguo_no=zidan_xiaoguo.溅射;tadata.B_xiaoguo_no=zidan_xiaoguo.溅射暴击; 
    }
    void jineng_xiaoguo_dapenshe()
    {
        tadata.xiaoguo_no=zidan_xiaoguo.大喷射;tadata.B_xiaoguo_no=zidan_xiaoguo.大喷射; 
    }
    void jineng_xiaoguo_xiaopenshe()
    {
        tadata.xiaoguo_no=zidan_xiaoguo.小喷射;tadata.B_xiaoguo_no=zidan_xiaoguo.小喷射; 
    }
    /// <summary>
    /// Efficiency upgrades add 0.01 per point from GH_GJ, plus flat game_xkj bonuses. Each target's
    /// bonus is (jichu_gongji2+JIACHENG_gongji)*xishu.
    /// </summary>
    void jineng_xiaoguo_gongjiguanghuan(float xishu)
    {       
        xishu+=(TD_static.GH_GJ("攻击光环效率")+TD_static.GH_GJ("全能光环效率"))*0.01f;
        if(game_xkj.gh_gongji){xishu+=game_xkj.gh_gongji_x;}
        if(game_xkj.gh_suoyou){xishu+=game_xkj.gh_suoyou_x;}        
        //光环效果设置开始////////
        Collider[] colliders =Physics.OverlapSphere(tadata.transform.position, tadata.zong_fanwei/2,256);
        //刷新周围目标的内在buff
        string tag ="Ta";
        for (int item = 0; item < colliders.Length; item++)
        {
            if (colliders[item].CompareTag (tag))
            {
                TaData td2=CHI.Get_CHI.GetChi_Tadata(colliders[item].gameObject );
                // Without fuzhu_die, a target keeps only the strongest aura: a value at least as
                // large as the current one replaces it and resets the timer to 10*SU, and a weaker
                // one is ignored. With fuzhu_die, each source writes its own entry keyed by
                // tadata.name, with an absolute expiry time.
                if(!GameData.gamedata.game_xkj.fuzhu_die)
                {
                    if((td2.jichu_gongji2+td2.JIACHENG_gongji)*xishu!=0&&(td2.jichu_gongji2+td2.JIACHENG_gongji)*xishu>=td2.Guanghuan_gongji)
                    {
                        td2.Guanghuan_gongji=(int)((td2.jichu_gongji2+td2.JIACHENG_gongji)*xishu);
                        td2.Guanghuan_gongji_time=10f*UI_BIANSU.SU;
                    }
                }
                else
                {        
                    if((td2.jichu_gongji2+td2.JIACHENG_gongji)*xishu!=0)
                    {                
                        td2.xkj_GH_gongji[tadata.name]=(int)((td2.jichu_gongji2+td2.JIACHENG_gongji)*xishu);
                        td2.xkj_GH_gongji_time[tadata.name]=Time.time+10*UI_BIANSU.SU;
                    }
                }
            }
        }
    }
    /// <summary>
    /// This works like the attack aura, but on attack speed and with float values, so nothing is
    /// truncated.
    /// </summary>
    void jineng_xiaoguo_gongsuguanghuan(float xishu)
    {     
        xishu+=(TD_static.GH_GJ("攻速光环效率")+TD_static.GH_GJ("全能光环效率"))*0.01f;
        if(game_xkj.gh_gongsu){xishu+=game_xkj.gh_gongsu_x;}
        if(game_xkj.gh_suoyou){xishu+=game_xkj.gh_suoyou_x;}  
        //光环效果设置开始////////
        Collider[] colliders =Physics.OverlapSphere(tadata.transform.position, tadata.zong_fanwei/2,256);
        //刷新周围目标的内在buff
        string tag ="Ta";
        for (int item = 0; item < colliders.Length; item++)
        {
            if (colliders[item].CompareTag (tag))
            {
                TaData td2=CHI.Get_CHI.GetChi_Tadata(colliders[item].gameObject );
                if(!GameData.gamedata.game_xkj.fuzhu_die)
                {
                    if((td2.jichu_sudui2+td2.JIACHENG_sudu)*xishu!=0&&(td2.jichu_sudui2+td2.JIACHENG_sudu)*xishu>=td2.Guanghuan_sudu)
                    {
                        td2.Guanghuan_sudu=(td2.jichu_sudui2+td2.JIACHENG_sudu)*xishu;
                        td2.Guanghuan_sudu_time=10f*UI_BIANSU.SU;
                    }
                }
                else
                {
                    if((td2.jichu_sudui2+td2.JIACHENG_sudu)*xishu!=0)
                    {                   
                        td2.xkj_GH_sudu[tadata.name]=(td2.jichu_sudui2+td2.JIACHENG_sudu)*xishu;
                        td2.xkj_GH_sudu_time[tadata.name]=Time.time+10*UI_BIANSU.SU;
                    }
                }
            }
        }
    }
    /// <summary>
    /// This works like the attack aura, but on range. After an accepted raise it also calls
    /// leida.Chu on the target.
    /// </summary>
    void jineng_xiaoguo_fanweiguanghuan(float xishu)
    {      
        xishu+=(TD_static.GH_GJ("范围光环效率")+TD_static.GH_GJ("全能光环效率"))*0.01f;
        if(game_xkj.gh_fanwei){xishu+=game_xkj.gh_fanwei_x;}
        if(game_xkj.gh_suoyou){xishu+=game_xkj.gh_suoyou_x;}  
        //光环效果设置开始////////
        Collider[] colliders =Physics.OverlapSphere(tadata.transform.position, tadata.zong_fanwei/2,256);
        //刷新周围目标的内在buff
        string tag ="Ta";
        for (int item = 0; item < colliders.Length; item++)
        {
            if (colliders[item].CompareTag (tag))
            {
                TaData td2=CHI.Get_CHI.GetChi_Tadata(colliders[item].gameObject );
                if(!GameData.gamedata.game_xkj.fuzhu_die)
                {
                    if((td2.jichu_fanwei2+td2.JIACHENG_fanwei)*xishu!=0&&(td2.jichu_fanwei2+td2.JIACHENG_fanwei)*xishu>=td2.Guanghuan_fanwei)
                    {
                        td2.Guanghuan_fanwei=(int)((td2.jichu_fanwei2+td2.JIACHENG_fanwei)*xishu);
                        td2.Guanghuan_fanwei_time=10f*UI_BIANSU.SU;td2.leida.Chu();
                    }
                }
                else
                {
                    if((td2.jichu_fanwei2+td2.JIACHENG_fanwei)*xishu!=0)
                    {
                        td2.xkj_GH_fanwei[tadata.name]=(int)((td2.jichu_fanwei2+td2.JIACHENG_fanwei)*xishu);
                        td2.xkj_GH_fanwei_time[tadata.name]=Time.time+10*UI_BIANSU.SU;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The nonzero test here checks only jichu_jineng2*xishu, while the comparison and the stored
    /// value include JIACHENG_jineng.
    /// </summary>
    void jineng_xiaoguo_zhihuiguanghuan(float xishu)
    {      
        xishu+=(TD_static.GH_GJ("智慧光环效率")+TD_static.GH_GJ("全能光环效率"))*0.01f;
        if(game_xkj.gh_zhihui){xishu+=game_xkj.gh_zhihui_x;}
        if(game_xkj.gh_suoyou){xishu+=game_xkj.gh_suoyou_x;}  
        //光环效果设置开始////////
        Collider[] colliders =Physics.OverlapSphere(tadata.transform.position, tadata.zong_fanwei/2,256);
        //刷新周围目标的内在buff
        string tag ="Ta";
        for (int item = 0; item < colliders.Length; item++)
        {
            if (colliders[item].CompareTag (tag))
            {
                TaData td2=CHI.Get_CHI.GetChi_Tadata(colliders[item].gameObject );
                if(!GameData.gamedata.game_xkj.fuzhu_die)
                {
                    if(td2.jichu_jineng2*xishu!=0&&(td2.jichu_jineng2+td2.JIACHENG_jineng)*xishu>=td2.Guanghuan_jineng)
                    {
                        td2.Guanghuan_jineng=(int)((td2.jichu_jineng2+td2.JIACHENG_jineng)*xishu);
                        td2.Guanghuan_jineng_time=10f*UI_BIANSU.SU;
                    }
                }
                else
                {
                    if((td2.jichu_jineng2+td2.JIACHENG_jineng)*xishu!=0)
                    {
                        td2.xkj_GH_jineng[tadata.name]=(int)((td2.jichu_jineng2+td2.JIACHENG_jineng)*xishu);
                        td2.xkj_GH_jineng_time[tadata.name]=Time.time+10*UI_BIANSU.SU;
                    }
                }
            }
        }
    }

    /// <summary>
    /// GH_GJ points count 0.005 each here instead of 0.01. Without fuzhu_die there is no nonzero
    /// test, so a zero result can still overwrite a zero current value and reset its timer.
    /// </summary>
    void jineng_xiaoguo_chongneng(float xishu)
    {      
        xishu+=(TD_static.GH_GJ("充能光环效率")+TD_static.GH_GJ("全能光环效率"))*0.005f;
        if(game_xkj.gh_chongneng){xishu+=game_xkj.gh_chongneng_x;}        
        if(game_xkj.gh_suoyou){xishu+=game_xkj.gh_suoyou_x;}  
        //光环效果设置开始////////
        Collider[] colliders =Physics.OverlapSphere(tadata.transform.position, tadata.zong_fanwei/2,256);
        //刷新周围目标的内在buff
        string tag ="Ta";
        for (int item = 0; item < colliders.Length; item++)
        {
            if (colliders[item].CompareTag (tag))
            {                             
                TaData td2=CHI.Get_CHI.GetChi_Tadata(colliders[item].gameObject );                
                if(!GameData.gamedata.game_xkj.fuzhu_die)
                {
                    if(td2.DNACANG_HUANDAN_sudu*xishu>=td2.Guanghuan_chongneng)
                    {
                        td2.Guanghuan_chongneng=td2.DNACANG_HUANDAN_sudu*xishu;
                        td2.Guanghuan_chongneng_time=10f*UI_BIANSU.SU;
                    }
                }
                else
                {
                    if(td2.DNACANG_HUANDAN_sudu*xishu!=0)
                    {
                        td2.xkj_GH_chongneng[tadata.name]=td2.DNACANG_HUANDAN_sudu*xishu;
                        td2.xkj_GH_chongneng_time[tadata.name]=Time.time+10*UI_BIANSU.SU;
                    }
                }
            }
        }
    }
    /// <summary>
    /// The final xishu is stored only when the slot is first claimed; a later call while the slot
    /// is held leaves jineng_int unchanged. When zs_suoyou is on, zs_fushi_x is added.
    /// </summary>
    void jineng_xiaoguo_jianfang(int xishu)
    {     
        xishu+=TD_static.GH_GJ("全能战术强化")+TD_static.GH_GJ("腐蚀强化");
        if(game_xkj.zs_fushi){xishu+=game_xkj.zs_fushi_x;}
        if(game_xkj.zs_suoyou){xishu+=game_xkj.zs_fushi_x;}
        if(tadata.ZS_HJ!=this)
        {
            tadata.ZS_HJ=this;
            jineng_int=new int[]{xishu};
        }
    }
    /// <summary>
    /// This matches jineng_xiaoguo_jianfang, using the 辐射 upgrade and zs_fushe_x instead, and it
    /// also stores its value only on first claim.
    /// </summary>
    void jineng_xiaoguo_jianmo(int xishu)
    {        
        xishu+=TD_static.GH_GJ("全能战术强化")+TD_static.GH_GJ("辐射强化");
        if(game_xkj.zs_fushe){xishu+=game_xkj.zs_fushe_x;}
        if(game_xkj.zs_suoyou){xishu+=game_xkj.zs_fushe_x;}
        if(tadata.ZS_MK!=this)
        {
            tadata.ZS_MK=this;
            jineng_int=new int[]{xishu};
        }
    }
    #endregion
}
