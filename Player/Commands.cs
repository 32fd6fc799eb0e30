// The start: the typed commands a player gives, each followed by about a second of game time.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    const float Settle = 1;

    public static void Run(string line)
    {
        var words = line.Trim().Split(' ', 4, System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "tap": Input.Tap(Number(words[1]), Number(words[2])); break;
            case "key": if (words[1] == "escape") Input.PressEscape(); break;
            case "type":
                // "type FIELD TEXT" fills a scene input field; otherwise the text goes to the keyboard or list open last.
                var field = words.Length > 2 ? GameObject.Find(words[1])?.GetComponent<InputField>() : null;
                if (field != null) field.text = line.Trim().Substring(6 + words[1].Length);
                else Engine.TextInput?.Invoke(line.Trim().Substring(5));
                break;
            case "send":
                var target = GameObject.Find(words[1]);
                if (target == null || !Engine.SendMessage(target, words[2], words.Length > 3 ? words[3] : null, true))
                    Engine.Print("no " + words[1] + "." + words[2]);
                break;
            case "wait": Engine.Run(Number(words[1])); return;
            case "screen": Engine.Out.Write(Engine.Describe()); return;
            case "quit": Application.Quit(); return;
            default: Engine.Print("unknown command: " + words[0]); return;
        }
        Engine.Run(Settle);
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
}
