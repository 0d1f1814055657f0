// Stand-in for TextMeshPro (TMPro): not TextMeshPro, only the members this project calls. It keeps
// the text and settings; nothing is rendered.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextOverflowModes { Overflow, Ellipsis }

    public class TMP_FontAsset : Object { }

    public class TMP_Text : Graphic
    {
        public string text = "";
        public TMP_FontAsset font;
        public float fontSize = 36f;
        public float lineSpacing;
        public bool enableAutoSizing;
        public TextOverflowModes overflowMode;
        public void SetCharArray(char[] sourceText) { text = new string(sourceText); }
    }

    public class TextMeshProUGUI : TMP_Text { }
}
