// Stand-in for the PlayerPrefsX helper: a Color kept in PlayerPrefs as its four components.
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Stores the colour as text, its four components joined by semicolons, unlike PlayerPrefsX, which
/// stores them as an encoded float array.
/// </summary>
public static class PlayerPrefsX
{
    public static void SetColor(string key, Color color) =>
        PlayerPrefs.SetString(key, string.Join(";", new[] { color.r, color.g, color.b, color.a }.Select(f => f.ToString("R", CultureInfo.InvariantCulture))));

    public static Color GetColor(string key) => GetColor(key, Color.black);

    public static Color GetColor(string key, Color defaultValue)
    {
        if (!PlayerPrefs.HasKey(key)) return defaultValue;
        float[] c = PlayerPrefs.GetString(key).Split(';').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        return new Color(c[0], c[1], c[2], c[3]);
    }
}
