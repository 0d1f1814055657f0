// Stand-in for the game's ad helper: the ad service is not rebuilt here. log goes to Debug.Log;
// quitGame only tells the (absent) ad service that the game ends.
using UnityEngine;

public static class AdUtils
{
    public static void quitGame() { Debug.Log("AdUtils.quitGame: no ad service to tell"); }

    public static void log(string s) { Debug.Log(s); }
}
