// The host's command interpreter (click, type, send, key, wait, trigger, show); tests call it in-process.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public class GameHost
{
    // Builds the boot scene and runs frames until the garage scene is up.
    public string Boot()
    {
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene("login");
        for (int i = 0; i < 600 && Application.loadedLevelName != "cheku" && !Engine.QuitRequested; i++) Engine.Step();
        Engine.Run(1);
        return "scene " + Application.loadedLevelName;
    }

    // Runs one command line; returns what it prints ("" when there is nothing to say).
    public string Run(string line)
    {
        List<string> a = Engine.Tokens(line);
        if (a.Count == 0) return "";
        try
        {
            switch (a[0])
            {
                case "click": return Need(a, 2) ?? Click(a[1]);
                case "type": return Need(a, 3) ?? Type(a[1], string.Join(" ", a.GetRange(2, a.Count - 2)));
                case "send": return Need(a, 3) ?? Send(a[1], a[2], a.Count > 3 ? a[3] : null);
                case "key": return Need(a, 2) ?? Key(a[1]);
                case "wait": return Need(a, 2) ?? Wait(a[1]);
                case "trigger": return Need(a, 3) ?? Trigger(a[1], a[2]);
                case "show": return Show();
                default: return "error: unknown command " + a[0] + " (click, type, send, key, wait, trigger, show)";
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
        {
            return "error: " + e.Message;
        }
    }

    static string Need(List<string> a, int n) { return a.Count >= n ? null : "error: " + a[0] + " needs " + (n - 1) + " argument(s)"; }

    static string Missing(string name) { return "error: no active object " + name; }

    // The key is down for one frame.
    static string Key(string key)
    {
        Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), key, true));
        Engine.Run(2 * Engine.StepSeconds);
        return "";
    }

    static string Wait(string seconds)
    {
        Engine.Run(float.Parse(seconds, CultureInfo.InvariantCulture));
        return "";
    }

    // NGUI's click: the object's OnClick message, only when it is active and its button and collider enabled.
    string Click(string name)
    {
        GameObject go = Engine.FindActive(name);
        if (go == null) return Missing(name);
        UIButton button = go.GetComponent<UIButton>();
        Collider collider = go.GetComponent<Collider>();
        if (button != null && !button.isEnabled || collider != null && !collider.enabled) return "error: " + name + " is disabled";
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Engine.Run(2 * Engine.StepSeconds);
        return "";
    }

    // Typing into an input field: its label's text.
    string Type(string name, string text)
    {
        GameObject go = Engine.FindActive(name);
        if (go == null) return Missing(name);
        UILabel label = go.GetComponent<UILabel>() ?? go.GetComponentInChildren<UILabel>();
        if (label == null) return "error: " + name + " has no label";
        label.text = text;
        Engine.Step();
        return "";
    }

    // Unity's SendMessage; the argument is parsed by the receiving method's parameter type (enum by member name).
    string Send(string name, string method, string arg)
    {
        GameObject go = Engine.FindActive(name) ?? Engine.Find(name, false);
        if (go == null) return "error: no object " + name;
        object value = arg == null ? null : Arg(go, method, arg);
        go.SendMessage(method, value);
        Engine.Run(2 * Engine.StepSeconds);
        return "";
    }

    static object Arg(GameObject go, string method, string arg)
    {
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            for (System.Type t = mb.GetType(); t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (m.Name != method || ps.Length != 1) continue;
                    System.Type pt = ps[0].ParameterType;
                    if (pt.IsEnum) return Enum.Parse(pt, arg, true);
                    if (pt == typeof(string) || pt == typeof(object)) return arg;
                    return Convert.ChangeType(arg, pt, CultureInfo.InvariantCulture);
                }
        return arg;
    }

    // The physics contact: OnTriggerEnter(other's collider) on the object's scripts.
    string Trigger(string name, string otherName)
    {
        GameObject go = Engine.FindActive(name), other = Engine.FindActive(otherName);
        if (go == null) return Missing(name);
        if (other == null) return Missing(otherName);
        Collider collider = other.GetComponent<Collider>();
        if (collider == null) return "error: " + otherName + " has no collider";
        go.SendMessage("OnTriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
        Engine.Run(2 * Engine.StepSeconds);
        return "";
    }

    // The screen as text: each active page under the UI root, its active labels (path: text) and sprite names.
    public string Show()
    {
        var b = new StringBuilder("scene " + Application.loadedLevelName);
        GameObject root = Engine.FindActive("UI Root");
        if (root == null) return b.ToString();
        foreach (UIBase page in root.GetComponentsInChildren<UIBase>())
        {
            b.Append("\npage " + page.gameObject.name);
            foreach (UILabel label in page.GetComponentsInChildren<UILabel>())
                if (label.GetComponentInParent<UIBase>() == page)
                    b.Append("\n  " + Rel(page, label) + ": " + (label.text ?? "").Replace("\n", "\\n"));
            foreach (UISprite sprite in page.GetComponentsInChildren<UISprite>())
                if (sprite.GetComponentInParent<UIBase>() == page && !string.IsNullOrEmpty(sprite.spriteName))
                    b.Append("\n  " + Rel(page, sprite) + " [" + sprite.spriteName + "]");
        }
        return b.ToString();
    }

    static string Rel(Component page, Component part)
    {
        string p = Engine.PathOf(page.gameObject), q = Engine.PathOf(part.gameObject);
        return q.Length > p.Length ? q.Substring(p.Length + 1) : ".";
    }
}
