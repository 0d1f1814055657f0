using TMPro;
using UnityEngine;

public static class FontUtils
{
    /// <summary>
    /// The Simplified Chinese font asset.
    /// </summary>
    public static TMP_FontAsset getCHSFont() {
        return Resources.Load<TMP_FontAsset>("Fonts/CHS");
    }
}
