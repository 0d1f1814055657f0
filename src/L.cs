using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Localisation. Keys are the Japanese strings the scripts pass; Resources/lang holds one line a
/// key with its text in each language, in getContry() order.
/// </summary>
public static class L
{
    public const int DEFAULT_CONTRY = 2;    // 简体中文

    static Dictionary<string, string[]> table;

    static readonly string[] TANI = { "", "万", "亿", "兆", "京", "垓", "秭", "穰" };

    /// <summary>
    /// 0 日本語, 1 English, 2 简体中文, 3 繁體中文, 4 한국어, 5 Français, 6 Deutsch: a saved setting.
    /// </summary>
    public static int getContry() {
        return PlayerPrefs.GetInt("Contry", DEFAULT_CONTRY);
    }

    public static string g(string key) {
        if(table == null) {
            table = new Dictionary<string, string[]>();
            foreach(string[] cols in TTKExt.GetTable("lang")) {
                table[cols[0]] = cols;
            }
        }
        string[] texts;
        if(table.TryGetValue(key, out texts)) {
            return texts[getContry() + 1];
        }
        return key;
    }

    public static string gTMP(string key) {
        return g(key);
    }

    /// <summary>
    /// v0 is the value for language 0; each later value is the nudge added to v0 in its language.
    /// </summary>
    public static float LZ(float v0, float v1, float v2, float v3, float v4, float v5, float v6) {
        float[] v = { 0f, v1, v2, v3, v4, v5, v6 };
        return v0 + v[getContry()];
    }

    public static string Tani(BigDoubleTTK x) {
        return Tani(x.value);
    }

    /// <summary>
    /// Below 10000 the whole number; above, four digits a unit: 123456 reads 12.34万.
    /// </summary>
    public static string Tani(double x) {
        int i = 0;
        while(x >= 10000 && i < TANI.Length - 1) {
            x /= 10000;
            i++;
        }
        if(i == 0) {
            return System.Math.Floor(x).ToString();
        }
        return (System.Math.Floor(x * 100) / 100).ToString("0.##") + TANI[i];
    }
}
