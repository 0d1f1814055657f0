/*
 * Shows a result window for the time ranking. awakeInit must run before anyone uses `inst`. Open
 * shows the window and sets the three label texts once per instance. openTimeRankingRes calls
 * Open, fills the result fields, shows the result panel and resizes the window. Close hides the
 * window and the result panel, then runs `yesFunc` if it is set.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class SelectOneWindow_HousyuKakutokuWindow : ExtWindow
{
    public static SelectOneWindow_HousyuKakutokuWindow inst;


    UnityAction yesFunc;
#pragma warning disable 0649
    public GameObject timeRankingResWindowObj;
    public RectTransform windowRTF;
    public Text titleText;
    public Text buttonText;

    public Text resTitleText;
    public Text resFloorText;
    public Text resRankText;
    public Text resLeagueText;
    public Text resSetumeiText;

    public Text[] textLabelList;
#pragma warning restore 0649
    /// <summary>
    /// Stays true after the first Open, so the labels are written only once.
    /// </summary>
    bool isInit;
    public void awakeInit() {
        inst = this;
    }

    public override void Open() {
        WinActiveTrueAndEscape();

        if(!isInit) {
            isInit = true;
            textLabelList[0].text = L.g( "記録" );  // 20190623 今のところタイムランキングのみなので決め打ち。横展開時は要修正
            textLabelList[1].text = L.g( "順位" );  // 20190623 今のところタイムランキングのみなので決め打ち。横展開時は要修正
            textLabelList[2].text = L.g( "リーグ" );  // 20190623 今のところタイムランキングのみなので決め打ち。横展開時は要修正
        }
    }

    public override void Close() {
        WinActiveFalse();

        timeRankingResWindowObj.SetActive(false);
        if(yesFunc != null) {
            yesFunc();
        }
    }


    /// <summary>
    /// タイムランキング結果 モード
    /// </summary>
    public void openTimeRankingRes(string titleStr, int floor, int rank, string nextLeague) {
        Open();  // UI側の対応が共通なので、おっけいかな？

        titleText.text = L.g( "結果" );
        buttonText.text = L.g( "閉じる" );

        resTitleText.text = titleStr;
        resFloorText.text = $"{floor}";
        // The rank is shown as a percent, e.g. 12 becomes "12%".
        resRankText.text = rank + "%";
        resLeagueText.text = nextLeague;
        resSetumeiText.text = L.g("報酬は未実装です") + L.g("アップデートで追加します");
        timeRankingResWindowObj.SetActive(true);

        // Passes 500 as height and 546 as width, in the parameter order of settingWH.
        settingWH(500, 546);    // 20190623 ランキング結果モードの時は横長にする
    }

    public void settingWH(float sizeH = 500f, float sizeW = 546f) {
        // `sizeDelta` is a `Vector2`; copying it into a `Vector3` adds a z that is dropped again
        // on assignment.
        Vector3 v3 = windowRTF.sizeDelta;
        v3.y = sizeH;
        v3.x = sizeW;

        windowRTF.sizeDelta = v3;
    }


    public void BUTTON_yes() {
        // The only button closes the window, which also runs `yesFunc` when set.
        Close();
    }
}
