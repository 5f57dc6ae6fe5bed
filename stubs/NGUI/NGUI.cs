// Stand-in for the NGUI UI package, which can't be had here: only what the game's scripts and
// the example player call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour { public string text; }

public class UIButton : MonoBehaviour { public bool isEnabled = true; }

public class UIToggle : MonoBehaviour
{
    public bool value;

    // NGUI delivers a tap on the toggle as OnClick.
    void OnClick() { value = !value; }
}

public class UICamera { public static Vector3 lastWorldPosition; }

// Reads the game's string table, Resources/Localization.csv: KEY, then a column per language.
public static class Localization
{
    static Dictionary<string, string> texts = new Dictionary<string, string>();
    static string current;

    public static string language
    {
        get { return current; }
        set
        {
            current = value;
            string[] rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv"));
            int column = Array.IndexOf(rows[0].Split(','), value);
            foreach (string[] cells in rows.Skip(1).Select(r => r.Split(',')))
                texts[cells[0]] = cells[column];
        }
    }

    public static string Get(string key) => texts.TryGetValue(key, out string text) ? text : key;
}
