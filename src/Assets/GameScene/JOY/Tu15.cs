/*
 * Updates the route, the attribute label and the shield for the current wave number now_bo each
 * time meibo is called. On wave 1 and on even waves it points the path after Guaiwu_shangdian_4 at
 * a random marker, moves the arrow there, and sends each monster in CHI_MapGuaidata and each
 * yidong_jianzhu entry toward it. sxxianshi then draws sx into sx_text.
 */
using UnityEngine;
public class Tu15 : MonoBehaviour {
	//上天下地
	public LuBiao Guaiwu_shangdian_1;
	public LuBiao Guaiwu_shangdian_2;
	public LuBiao Guaiwu_shangdian_3;
	public LuBiao Guaiwu_shangdian_4;

	public TextMesh sx_text;
	public ShuXing sx;

	public Fangyuzhao fanghuzhao;
	//奖励属性

	public GameObject jiantou;
	//箭头指引

	Transform suiji_lubiao {
		get {
			int s = Random.Range(0, 3);
			switch (s) {
				case 0:
					return Guaiwu_shangdian_1.transform;
				case 1:
					return Guaiwu_shangdian_2.transform;
				case 2:
					return Guaiwu_shangdian_3.transform;
				default:
					return Guaiwu_shangdian_4.transform;
			}
		}
	}
	public void meibo() {
		// Wave 1 and even waves (0, 2, 4, ...) reroute; other odd waves keep the previous route.
		if (GameData.gamedata.gamechuguai.now_bo % 2 == 0 || GameData.gamedata.gamechuguai.now_bo==1) {
			Guaiwu_shangdian_4.next_lubiao[0] = suiji_lubiao;
			jiantou.SetActive(true);
			jiantou.transform.position = Guaiwu_shangdian_4.next_lubiao[0].position;
			foreach (GuaiData tmp in CHI.Get_CHI.CHI_MapGuaidata.Values) {
				tmp.guaigo.go_nextlubiao(Guaiwu_shangdian_4.next_lubiao[0].position);
			}
			for (int i = 0; i < GameData.gamedata.yidong_jianzhu.Length; i++) {
				GameData.gamedata.yidong_jianzhu[i].yinqin.go_nextlubiao(Guaiwu_shangdian_4.next_lubiao[0].position);
			}
		}
		// Every tenth wave rerolls sx from the first four enum values; on wave 0 the next check
		// replaces that roll with 地.
		if (GameData.gamedata.gamechuguai.now_bo % 10 == 0) { sx = (ShuXing)Random.Range(0, 4); }
		if (GameData.gamedata.gamechuguai.now_bo == 0) {
			sx = ShuXing.地;
		}
		sxxianshi();
		// boshu grows by one per call, so the shield catches up one wave at a time; at wave 3,
		// gedang_now gains 10*3+10 = 40 and poduen_jiangli gains 3.
		if (fanghuzhao.boshu < GameData.gamedata.gamechuguai.now_bo) {
			fanghuzhao.gedang_now += 10 * GameData.gamedata.gamechuguai.now_bo + 10;
			fanghuzhao.poduen_jiangli += GameData.gamedata.gamechuguai.now_bo;
			fanghuzhao.texiao_.SetActive(true);
			fanghuzhao.boshu++;
		}
	}
	public void sxxianshi() {
		switch (sx) {
			case ShuXing.地:
				sx_text.text = "地";
				sx_text.color = Color.green;
				break;
			case ShuXing.水:
				sx_text.text = "水";
				sx_text.color = new Color(0, 0.5f, 1, 1);
				break;
			case ShuXing.火:
				sx_text.text = "火";
				sx_text.color = Color.red;
				break;
			case ShuXing.风:
				sx_text.text = "风";
				sx_text.color = Color.yellow;
				break;
		}
	}

}
