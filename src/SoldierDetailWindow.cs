/*
 * Shows the detail panel for one soldier. Open nudges the canvas sort order once, refreshes the
 * canvases, shows the panel, registers the escape action and the not-touch entry, then fills
 * labels, the display name, stats, multiplier breakdowns and the skill buttons from the soldier's
 * stats. The skill buttons come from a list that grows from a template and is reused on later
 * Opens. BUTTON_close removes the not-touch entry and hides the panel. BUTTON_SkillOpen shows a
 * fixed popup through `OverloadWindowMana`.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static TextMeshProUGUI_Extends;

public class SoldierDetailWindow : MonoBehaviour
{


	#region 要管理
#pragma warning disable 0649
	public Canvas overloadWindowRootCanvas;
#pragma warning restore 0649
	/// <summary>
	/// 0 until the first Open sets it to 1, which limits the sort-order nudge to once.
	/// </summary>
	int initNum;
	#endregion
#pragma warning disable 0649
	public Image icoImage;
	public TextMeshProUGUI textName;
	public TextMeshProUGUI textLV;
	public TextMeshProUGUI textHP;
	public TextMeshProUGUI textATK;
	public TextMeshProUGUI textSPEED;
	public TextMeshProUGUI textKHP;
	public TextMeshProUGUI textKATK;
	public TextMeshProUGUI textTATK;
	public TextMeshProUGUI textTSPEED;
	public TextMeshProUGUI textLStatus;
	public TextMeshProUGUI textLSSkile;
	List<InfoItem> soldierSkillButtonLIst = new List<InfoItem>();
	public InfoItem soldierSkillButtonP;
	public SoldierSkillMana soldierSkillMana;
	public TextMeshProUGUI textSolSkillSetumei;
#pragma warning restore 0649

	public void Open(int soldierID) {

		// 20180103 ------------------キャンバスめちゃめちゃ読みにくいので////////////
		if(initNum != 1) {
			initNum = 1;
			// The two steps cancel out, so `sortingOrder` ends at its starting value; the change
			// is made and undone within the same call.
			overloadWindowRootCanvas.sortingOrder += 1;    //  ウィンドウ表示されないので、1こ足してから1こ引く
			overloadWindowRootCanvas.sortingOrder -= 1;
		}

		BottomMainListWindowMana.CanvasRefresh();
		// 20180103 ------------------キャンバスめちゃめちゃ読みにくいので////////////


		this.gameObject.SetActive(true);

		// Both registrations run on every Open. BUTTON_close removes the not-touch entry again.
		AndroidEscapeFunc.AddEscapeFunc(this.gameObject, this.BUTTON_close);

		MainTuchCheck.inst.AddNotTouchObj(this.gameObject);

		// テキスト設定
		textLStatus.text = L.gTMP("ステータス");
		textLSSkile.text = "仙技";

		textTATK.text = L.g("攻撃力");

		textTSPEED.text = L.g("移動速度");

		string str = string.Empty;
		str += L.g("■") + "目前尚未配置仙技。".Replace("[0]", "<color=#66DDFF>" + L.g("未実装") + "</color>") + "\n";
		str += "\u3000" + L.gTMP("(ランキング報酬で取得予定)");
		textSolSkillSetumei.text = str;


		dataMyPrame stat = MainGame.inst.parameMane.GetMyLVStat(soldierID);
		SoldierParam2 sp2 = stat.soldierParam2;
		// ------ 兵士の名前 LV表示
		textName.text = sp2.name;
		// The font is set before the rename, so it applies to whichever name ends up shown.
		textName.font = FontUtils.getCHSFont();
		// Each check reads the current text. No replacement equals a later key, so at most one
		// rename applies, and names not listed are shown as they are.
		if(textName.text == "剑士") {
			textName.text = "二娃";
		}
		if(textName.text == "射手") {
			textName.text = "三娃";
		}
		if(textName.text == "忍者") {
			textName.text = "四娃";
		}
		if(textName.text == "骑士") {
			textName.text = "五娃";
		}
		if(textName.text == "僧侣") {
			textName.text = "六娃";
		}
		if(textName.text == "魔法师") {
			textName.text = "七娃";
		}
		if(textName.text == "驯兽师") {
			textName.text = "孙悟空";
		}
		if(textName.text == "高级骑士") {
			textName.text = "猪八戒";
		}
		if(textName.text == "修女") {
			textName.text = "沙僧";
		}
		if(textName.text == "探宝者") {
			textName.text = "唐三藏";
		}
		if(textName.text == "炼金术士") {
			textName.text = "敖丙";
		}
		if(textName.text == "综合格斗家") {
			textName.text = "哪吒";
		}
		if(textName.text == "圣骑士") {
			textName.text = "嫦娥";
		}
		if(textName.text == "武士") {
			textName.text = "二郎神";
		}
		if(textName.text == "十字军战士") {
			textName.text = "巨灵神";
		}
		if(textName.text == "野兽") {
			textName.text = "李靖";
		}
		if(textName.text == "魔剑士") {
			textName.text = "姜子牙";
		}
		if(textName.text == "赤魔导士") {
			textName.text = "赤脚大仙";
		}
		if(textName.text == "恶魔使役") {
			textName.text = "太白金星";
		}
		if(textName.text == "龙骑士") {
			textName.text = "魔礼红";
		}
		if(textName.text == "黑骑士") {
			textName.text = "魔礼海";
		}
		if(textName.text == "炎魔导士") {
			textName.text = "魔礼寿";
		}
		if(textName.text == "将军") {
			textName.text = "魔礼青";
		}
		if(textName.text == "黑魔道士") {
			textName.text = "九天玄女";
		}
		if(textName.text == "剑圣") {
			textName.text = "千里眼";
		}
		if(textName.text == "姬骑士") {
			textName.text = "顺风耳";
		}
		if(textName.text == "白银骑士") {
			textName.text = "雷公";
		}
		if(textName.text == "驯龙师") {
			textName.text = "电母";
		}
		if(textName.text == "圣女") {
			textName.text = "王母娘娘";
		}
		if(textName.text == "魔斗士") {
			textName.text = "玉皇大帝";
		}
		if(textName.text == "暗黑炼金术士") {
			textName.text = "如来佛祖";
		}

		// ------ 兵士の名前 LV表示
		icoImage.sprite = MainGame.inst.heroGraMane.getSoldier(soldierID, 10);
		// ---------LV表示
		textLV.text = stat.lv + "";
		// ---------HP表示
		textHP.text = L.Tani(stat.hp) + "";

		// ---------攻撃力表示
		textATK.text = L.Tani(stat.atk) + "";

		// 20180204 ステータス上昇
		TTKTemp.fStr64.Clear();
		// The breakdown appears only when a multiplier exceeds 1. With `kHP2` 1.25, Floor(125.0) =
		// 125 is appended with " x " and "%". If neither multiplier exceeds 1, the cleared builder
		// gives an empty line.
		if(sp2.kHP2 > 1.0f || sp2.kHP3 > 1.0f) {
			TTKTemp.fStr64.Append("= ").Append(L.Tani(sp2.kHP1));

			if(sp2.kHP2 > 1.0f) {
				TTKTemp.fStr64.Append(" x ").Append(L.Tani(Mathf.Floor( sp2.kHP2 * 100.0f ))).Append("%");
			}
			if(sp2.kHP3 > 1.0f) {
				TTKTemp.fStr64.Append(" x ").Append(L.Tani( Mathf.Floor(sp2.kHP3 *100.0f)) ).Append("%");
			}
		}
		textKHP.text = TTKTemp.fStr64.ToString();

		TTKTemp.fStr64.Clear();
		// The flat `kATK2` is shown added to `kATK1` inside size-tagged parentheses. `kATK3` and
		// `kATK4` are appended as percents in the same way as HP, e.g. 1.5 gives 150%.
		if(sp2.kATK2 > 0.0f || sp2.kATK3 > 1.0f || sp2.kATK4 > 1.0f) {

			if(sp2.kATK2 > 0.0f) {
				TTKTemp.fStr64.Append("= (<size=50%> </size>").Append( L.Tani(sp2.kATK1)).Append("<size=80%> + </size>").Append(L.Tani(sp2.kATK2)).Append("<size=50%> </size>)");
			} else {
				TTKTemp.fStr64.Append("=").Append(L.Tani(sp2.kATK1));
			}
			// パーセントが変動されていたら
			if(sp2.kATK3 > 1.0f) {
				TTKTemp.fStr64.Append(" x ").Append(L.Tani(Mathf.Floor( sp2.kATK3 * 100.0f ))).Append("%");
			}
			if(sp2.kATK4 > 1.0f) {
				TTKTemp.fStr64.Append(" x ").Append(L.Tani(Mathf.Floor(sp2.kATK4 * 100.0f))).Append("%");
			}
		}
		textKATK.text = TTKTemp.fStr64.ToString();

		// Speed is divided by 100 and shown with two decimals, e.g. 150 gives "1.50".
		textSPEED.text = (stat.speed / 100.0f).ToString("N2") + "";

		// スキル表示
		soldierSkillButtonP.gameObject.SetActive(false);        // 20180316 　仙技六芒星対応
		int ssButtonNum = soldierSkillMana.GetSkillMaxTimes(soldierID);      // 仙技表示⛩ 
		List<int> skilllist = soldierSkillMana.GetList(soldierID);      // 仙技表示⛩ 
		// Every pooled button is hidden first, so a soldier with fewer skill slots than the
		// previous one shows no leftovers.
		for(int i = 0; i < soldierSkillButtonLIst.Count; i++) {
			soldierSkillButtonLIst[i].gameObject.SetActive(false);
		}
		for(int i = soldierSkillButtonLIst.Count; i < ssButtonNum; i++) {
			soldierSkillButtonLIst.Add(Instantiate(soldierSkillButtonP, soldierSkillButtonP.transform.parent));
			// Clone i sits i*80 units to the right of the template's x, so clone 0 is placed on
			// the template.
			soldierSkillButtonLIst[i].transform.setLocalX( soldierSkillButtonP.transform.localPosition.x + (i*80));
		}
		for(int i = 0; i < ssButtonNum; i++) {
			soldierSkillButtonLIst[i].gameObject.SetActive(true);
			// Turns on only the first `ssButtonNum` buttons and blanks their level text.
			soldierSkillButtonLIst[i].lv.text = string.Empty;       // 仙技のLV表示は空にする
		}
	}

	public void BUTTON_close() {
		AudioMana.ok();
		// Removes the not-touch entry added in Open before hiding.
		MainTuchCheck.inst.RemoveNotTouchObj(gameObject);
		this.gameObject.SetActive(false);
	}


	public void BUTTON_SkillOpen() {
		CommonPopWindow commonPopWindow = OverloadWindowMana.inst.ComMesageButton1("兵士スキル", "クリティカル\n攻撃力UP", L.gTMP("閉じる"), null );
		// The size is set on the window returned by ComMesageButton1, after its texts and button
		// are already set.
		commonPopWindow.SetWH( 500, 320 );     // カスタム処理　　スキル名ください
	}
}
