/*
 * Keeps a static instance and a pool of `CommonPopWindow` popups built from one template in the
 * scene. Awake seeds the pool with the template and fills the shared button label array.
 * GetPoolComPopWin returns the first pooled window that is not active itself, or clones the
 * template under the same parent and adds the clone to the pool. The public builders take a window
 * from the pool, call init, register an escape action, and set its callbacks, texts and buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class OverloadWindowMana : MonoBehaviour
{
#pragma warning disable 0649
    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one callers reach.
    /// </summary>
    public static OverloadWindowMana inst;

    public CommonPopWindow commonPopWindow;
#pragma warning restore 0649

    List<CommonPopWindow> commonPopWindowPoolList = new List<CommonPopWindow>();

    /// <summary>
    /// Static and filled once in Awake. Callers read it by index, so the order of the six entries
    /// matters.
    /// </summary>
    public static string[] TMPButtonStr;



    void Awake()
    {
        inst = this;

        this.commonPopWindowPoolList.Add(this.commonPopWindow);

        TMPButtonStr = new string[] {
            L.gTMP("はい"),
            L.gTMP("はい！"),
            L.gTMP("閉じる"),
            L.gTMP("いいえ"),
            L.gTMP("獲得"),
            L.gTMP("開始"),
        };
    }

    CommonPopWindow GetPoolComPopWin() {
        for(int i = 0; i < this.commonPopWindowPoolList.Count; i++) {
            // Uses `activeSelf`, so a window counts as free only when its own flag is off, even if
            // a parent is hidden.
            if(this.commonPopWindowPoolList[i].gameObject.activeSelf == false) {
                return this.commonPopWindowPoolList[i];
            }
        }

        // The pool only grows: each popup shown at the same moment as all pooled ones adds one
        // clone, kept for reuse.
        var comPopWin = Instantiate( this.commonPopWindow, this.commonPopWindow.transform.parent);
        this.commonPopWindowPoolList.Add(comPopWin);

        return comPopWin;
    }



    #region 公開メソッド

    public bool IsActiveComPopWindow() {
        for(int i = 0; i < this.commonPopWindowPoolList.Count; i++) {
            // Checks `activeInHierarchy`, so a window under an inactive parent does not count as
            // shown here.
            if(this.commonPopWindowPoolList[i].gameObject.activeInHierarchy) {
                return true;
            }
        }

        return false;
    }

    public CommonPopWindow ComMesageButton1(string title, string main, string button1, UnityAction func1) {
        var commonPopWin = GetPoolComPopWin();
        
        commonPopWin.init();
        // With a single button, the escape action is that button's handler.
        AndroidEscapeFunc.AddEscapeFunc( commonPopWin.gameObject, commonPopWin.BUTTON_button1 );
        commonPopWin.button1func = func1;
        commonPopWin.titleText.text = title;
        commonPopWin.mainText.font = FontUtils.getCHSFont();
        commonPopWin.mainText.text = main;
        commonPopWin.SetText(button1, null);  // , button2  指定しないとnull    非表示されたボタンの大きさ変に  
        commonPopWin.button1.gameObject.SetActive(true);
        // The single button is centred at local x 0.
        commonPopWin.button1.transform.setLocalX(0);
        return commonPopWin;
    }

    /// <summary>
    /// これは、Escape登録 要申請 -> バグ防止
    /// </summary>
    /// <param name="title"></param>
    /// <param name="main"></param>
    /// <param name="button1"></param>
    /// <param name="button2"></param>
    /// <param name="func1"></param>
    /// <param name="func2"></param>
    public CommonPopWindow ComMesageButton2_EscapeButton2(string title, string main, 
        string button1, string button2, UnityAction func1, UnityAction func2) {
        var commonPopWin = GetPoolComPopWin();
        // func2ないと。。。 困る
        commonPopWin.init();
        // `BUTTON_button2` is registered as the escape action, so func2 needs to be set for the
        // back key to do anything useful.
        AndroidEscapeFunc.AddEscapeFunc( commonPopWin.gameObject, commonPopWin.BUTTON_button2 );
        commonPopWin.button1func = func1;
        commonPopWin.button2func = func2;
        commonPopWin.titleText.text = title;
        commonPopWin.mainText.text = main;
        commonPopWin.SetText(button1, button2);
        commonPopWin.button1.gameObject.SetActive(true);
        commonPopWin.button2.gameObject.SetActive(true);
        return commonPopWin;
    }

    #endregion
}
