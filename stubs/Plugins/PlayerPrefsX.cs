// Stand-in of the PlayerPrefsX script (PlayerPrefs for more types): a Vector2 kept in PlayerPrefs as "x|y".
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
    static readonly CultureInfo C = CultureInfo.InvariantCulture;

    public static void SetVector2(string key, Vector2 v) { PlayerPrefs.SetString(key, v.x.ToString(C) + "|" + v.y.ToString(C)); }

    public static Vector2 GetVector2(string key, Vector2 defaultValue)
    {
        string[] p = PlayerPrefs.GetString(key, "").Split('|');
        float x, y;
        return p.Length == 2 && float.TryParse(p[0], NumberStyles.Float, C, out x) && float.TryParse(p[1], NumberStyles.Float, C, out y) ? new Vector2(x, y) : defaultValue;
    }
}
