/*
 * Holds the current language's key to text table. SwitchLanguage loads it from
 * Resources/Localization/<language>.txt, one key=text a line, and tells the listeners of
 * LocalizationManager.OnLocalize.
 */
using System.Collections.Generic;
using UnityEngine;

public class Localization
{
    public static string language;
    static Dictionary<string, string> texts = new Dictionary<string, string>();

    public static void SwitchLanguage(string newLanguage)
    {
        texts = new Dictionary<string, string>();
        TextAsset file = Resources.Load<TextAsset>("Localization/" + newLanguage);
        foreach (string line in file.text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split > 0)
            {
                texts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
            }
        }
        language = newLanguage;
        if (LocalizationManager.OnLocalize != null)
        {
            LocalizationManager.OnLocalize();
        }
    }

    /// <summary>
    /// The key itself stands in for a text the table lacks.
    /// </summary>
    public static string Get(string key)
    {
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }
}
