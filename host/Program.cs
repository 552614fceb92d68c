// The host: does Unity's part. Loads scene 0, then reads commands, one a line, and runs the game's frames.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Player.Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            if (Console.IsInputRedirected) Console.WriteLine("> " + line.Trim());
            try
            {
                switch (w[0])
                {
                    case "frames": Player.Frames(int.Parse(w[1])); break;
                    case "wait": Player.Wait(float.Parse(w[1])); break;
                    case "show": show(w.Length > 1 ? line.Trim().Substring(5).Trim() : null); break;
                    case "press": press(w[1], w.Length > 2 ? w[2] : null); break;
                    case "set": set(w[1], w[2]); break;
                    case "tap": tap(float.Parse(w[1]), float.Parse(w[2])); break;
                    case "drag": drag(int.Parse(w[1]), w[2].Split(' ').Select(float.Parse).ToArray()); break;
                    case "key": Input.PressKey(Enum.Parse<KeyCode>(w[1], true)); Player.Frame(); break;
                    case "quit": return;
                    default: Console.WriteLine("commands: frames N, wait SECONDS, show [WORD], press [WORD/]Class.method [ARG] | press PATH, set Class.field VALUE, tap X Z, drag N DX DY [DISTANCE], key NAME, quit"); break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("host: " + e.Message);
            }
        }
    }

    static void show(string word)
    {
        Scene scene = SceneManager.GetActiveScene();
        Console.WriteLine("scene " + scene.buildIndex + " " + scene.name);
        foreach (Component t in UnityEngine.Object.FindObjectsOfType<Component>())
        {
            string text = t is Text x ? x.text : t is TextMesh m ? m.text : t is Animation a ? a.playing : null;
            if (text == null) continue;
            string path = lujing(t);
            if (word == null || path.Contains(word) || text.Contains(word)) Console.WriteLine(path + ": " + text);
        }
    }

    static string lujing(Component c)
    {
        string path = c.name;
        for (Transform p = c.transform.parent; p != null; p = p.parent) path = p.name + "/" + path;
        return path;
    }

    // The component of that class (an active one first; "WORD/Class": on an object whose path holds WORD), and the member named after the dot.
    static Component find(string name, out string member)
    {
        int dot = name.LastIndexOf('.'), slash = name.LastIndexOf('/', dot);
        member = name.Substring(dot + 1);
        string cls = name.Substring(slash + 1, dot - slash - 1), word = slash < 0 ? "" : name.Substring(0, slash);
        Type type = Assembly.Load("Assembly-CSharp").GetType(cls) ?? throw new ArgumentException("no class " + cls);
        Func<UnityEngine.Object, bool> on = o => lujing((Component)o).Contains(word);
        // A button reaches its component even on a hidden panel, as Unity's does.
        return (Component)(UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault(on) ?? UnityEngine.Object.FindObjectsOfType(type, true).FirstOrDefault(on)) ?? throw new ArgumentException("no " + name.Substring(0, dot));
    }

    static void press(string name, string arg)
    {
        if (!name.Contains('.'))
        {
            // A plain button, by its object path: what the scene wired to it.
            Button k = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(x => lujing(x).EndsWith(name)) ?? throw new ArgumentException("no button " + name);
            if (k.interactable) k.onClick.Invoke(); else Console.WriteLine("host: " + name + " is not interactable");
            return;
        }
        string method;
        Component c = find(name, out method);
        // A pointer handler (OnPointerEnter, ...) gets the pointer's event; a button that is not interactable does nothing.
        MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
            ?? c.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType == typeof(UnityEngine.EventSystems.PointerEventData));
        object[] args = m.GetParameters().Length == 0 ? null : new[] { arg == null ? new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current) : Convert.ChangeType(arg, m.GetParameters()[0].ParameterType) };
        Button b = c.GetComponent<Button>();
        if (b != null && !b.interactable)
        {
            Console.WriteLine("host: " + name + " is not interactable");
            return;
        }
        try
        {
            m.Invoke(c, args);
        }
        catch (TargetInvocationException e)
        {
            Player.errors.Add(e.InnerException);
            Console.WriteLine(e.InnerException);
        }
    }

    static void set(string name, string value)
    {
        string field;
        Component c = find(name, out field);
        object ui = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(c);
        if (ui is InputField) ((InputField)ui).text = value;
        else if (ui is Toggle) ((Toggle)ui).isOn = value == "on" || value == "true" || value == "1";
        else if (ui is Dropdown) ((Dropdown)ui).value = int.Parse(value);
        else if (ui is Slider) ((Slider)ui).value = float.Parse(value);
        else throw new ArgumentException(name + " is not an InputField, Toggle, Dropdown or Slider");
    }

    // A finger on the map: press and release over the world point (x, z).
    static void tap(float x, float z)
    {
        Input.mousePosition = Camera.main != null ? Camera.main.WorldToScreenPoint(new Vector3(x, 0, z)) : new Vector3(x, z, 0);
        Input.Press(0);
        Player.Frame();
        Input.Release(0);
        Player.Frame();
    }

    // Fingers on the screen for n frames: one moved by (dx, dy) pixels a frame; with a distance, a second finger
    // that far from the first, the distance changing by dx a frame (a pinch). Then prints where the camera is.
    static void drag(int n, float[] a)
    {
        for (int i = 0; i < n; i++)
        {
            Touch one = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(a[0], a[1]) };
            Input.SetTouches(a.Length < 3 ? new[] { one } : new[] { one, new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(a[2] + i * a[0], 0) } });
            Player.Frame();
        }
        Player.Frames(2);
        Console.WriteLine("camera " + (Camera.main != null ? Camera.main.transform.position.ToString() : "none"));
    }
}
