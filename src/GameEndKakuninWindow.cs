/*
 * Shows a confirmation dialog for quitting the game. Open shows the window, fills the three texts
 * only when `L.getContry()` differs from the last value seen, and adds the object to
 * `MainTuchCheck`'s not-touch list; Close hides it and removes that entry. Open and Close
 * therefore need to be called in pairs.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameEndKakuninWindow : ExtWindow
{
#pragma warning disable 0649
    public AndroidEscapeFunc _AndroidEscapeFunc;
    public TextMeshProUGUI setumeiText;
    public Text yesButtonText;
    public Text noButtonText;
#pragma warning restore 0649

    /// <summary>
    /// Starts at -99, so the first Open differs from the cached value and fills the texts. Later
    /// Opens refill them only after the value changes.
    /// </summary>
    int tempLangeCountry = -99;
    public override void Open() {
        WinActiveTrueAndEscape();

        if(tempLangeCountry != L.getContry()) {
            tempLangeCountry = L.getContry();

            setumeiText.text = L.gTMP("ゲームを終了しますか");
            yesButtonText.text = L.g("はい");
            noButtonText.text = L.g("いいえ");
        }

        if(MainTuchCheck.inst != null) {
            MainTuchCheck.inst.AddNotTouchObj(this.gameObject);
        }
    }

    public override void Close() {
        WinActiveFalse();

        if(MainTuchCheck.inst != null) {
            MainTuchCheck.inst.RemoveNotTouchObj(this.gameObject);
        }
    }


    public void BUTTON_endKakuninYES() {
        // The yes button calls `AdUtils.quitGame` first, then `Application.Quit`.
        AdUtils.quitGame();

        Application.Quit();
    }

    public void BUTTON_endKakuninNO() {
        Close();
    }

    public void quitgame() {
        Application.Quit();
    }


}
