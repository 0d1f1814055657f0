using UnityEngine;

/// <summary>
/// Shows and hides the windows of the main screen.
/// </summary>
public class WindowUIMana : MonoBehaviour
{
    public MainParameMana mainParaMana;
    public GameObject houtiCoinWindow;
    public GameObject zitouHuinOptionWindow;
    /// <summary>The gold boxes on the field, [0] level 1 and [1] level 2.</summary>
    public GameObject[] goldTakarabako;
    public SelectOneWindow_HousyuKakutokuWindow selectOneWindow_HousyuKakutokuWindow;

    void Awake() {
        selectOneWindow_HousyuKakutokuWindow.awakeInit();
    }

    /// <summary>
    /// The box's item was chosen: its box leaves the field.
    /// </summary>
    public void goldTakarabakoWindowClose(int BoxLV) {
        goldTakarabako[BoxLV - 1].SetActive(false);
    }

    public void houtiCoinWindowKyouseiClose() {
        houtiCoinWindow.SetActive(false);
    }

    public void onZitouHuinOption() {
        zitouHuinOptionWindow.SetActive(true);
    }
}
