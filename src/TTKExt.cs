using System.Collections.Generic;
using UnityEngine;

public static class TTKExt
{
    /// <summary>
    /// The number's digits, for TextMeshProUGUI.SetCharArray.
    /// </summary>
    public static char[] GetCharA_Num(int num) {
        return num.ToString().ToCharArray();
    }

    /// <summary>
    /// An int array saved in PlayerPrefs as "1,2,3"; a missing or shorter one is filled with 0.
    /// </summary>
    public static int[] GetIntA(string key, int length) {
        int[] a = new int[length];
        string[] s = PlayerPrefs.GetString(key).Split(',');
        for(int i = 0; i < length && i < s.Length && s[i] != ""; i++) {
            a[i] = int.Parse(s[i]);
        }
        return a;
    }

    public static void SetIntA(string key, int[] a) {
        PlayerPrefs.SetString(key, string.Join(",", a));
    }

    /// <summary>
    /// A table of Resources: a row a line, the columns split by tabs; "#" lines are comments.
    /// </summary>
    public static List<string[]> GetTable(string name) {
        List<string[]> rows = new List<string[]>();
        foreach(string line in Resources.Load<TextAsset>(name).text.Split('\n')) {
            string l = line.TrimEnd('\r');
            if(l.Length != 0 && !l.StartsWith("#")) {
                rows.Add(l.Split('\t'));
            }
        }
        return rows;
    }
}
