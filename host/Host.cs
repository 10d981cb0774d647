// The start: plays the Unity player's part. It sets up the scenes and prefabs (Scenes.cs), loads
// MainMenuScene, then reads commands from standard input, one a line, and echoes each one.
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Seconds each frame advances during a wait, so "wait 1" runs 20 frames.
    /// </summary>
    const float frameTime = 0.05f;

    public static void Main ()
    {
        bool running = true;
        // Once Application.quitting fires, the loop reads no further line; end of input also ends
        // it.
        Application.quitting += () => running = false;
        Boot();
        string line;
        while (running && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Boot ()
    {
        // Runs before the load so that MainMenuScene and the prefabs are registered when they are
        // first asked for.
        Scenes.Register();
        Application.LoadLevel("MainMenuScene");
        // Lets the components made by the first scene start before any command is read.
        Settle();
    }

    public static void Run (string line)
    {
        // Each line is echoed before it is parsed, even a blank one.
        Console.WriteLine("> " + line);
        // The line splits into at most three words, so the third keeps the rest of the line: "type
        // nameLabel Big Joe" sets the text "Big Joe".
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        // A blank line returns here, without the Settle below.
        if (words.Length == 0) return;
        string argument = words.Length > 1 ? words[1] : null;
        try
        {
            switch (words[0])
            {
                case "show": Console.Write(Show()); break;
                case "send": Send(argument, words.Length > 2 ? words[2] : null); break;
                // A name matching no active object makes Find return null, so this throws and the
                // catch prints the message.
                case "click": Find(argument).SendMessage("OnClick"); break;
                // Without a third word the label is emptied.
                case "type": Find(argument).GetComponent<UILabel>().text = words.Length > 2 ? words[2] : ""; break;
                case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), argument, true)); break;
                case "wait": Wait(float.Parse(argument, CultureInfo.InvariantCulture)); break;
                case "level": LevelsMap.ClickLevel(int.Parse(argument)); break;
                case "win":
                // A missing number passes 1; "lose 3" passes false and 3.
                case "lose": UFE.EndBattle(words[0] == "win", argument == null ? 1 : int.Parse(argument)); break;
                case "open": Open(argument); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("Unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            // An error doesn't end the loop, and the Settle below still runs.
            Console.WriteLine("Error: " + e.Message);
        }
        // Runs after every command so that components the command created get their Start.
        Settle();
    }

    /// <summary>Runs frames until no new component waits for its Start.</summary>
    static void Settle ()
    {
        // At least one frame always runs; the loop stops once Engine.Waiting is false or after 100
        // frames in all.
        int frames = 0;
        do
        {
            Engine.Frame(0f);
        }
        while (Engine.Waiting() && ++frames < 100);
    }

    static void Wait (float seconds)
    {
        // The time is rounded to whole frames: 1 second gives 20 frames, while 0.01 or a negative
        // time gives none.
        for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
        {
            Engine.Frame(frameTime);
        }
    }

    static void Open (string name)
    {
        // Scene names are checked first; any other name goes to Resources.Load as a prefab path,
        // such as "SubMenus/AlertDialog".
        if (Application.scenes.ContainsKey(name)) Application.LoadLevel(name);
        else UnityEngine.Object.Instantiate(Resources.Load(name));
    }

    /// <summary>The first active object of that name in the scene, else null.</summary>
    public static GameObject Find (string name)
    {
        // Roots are searched in Engine.roots order, so when names repeat, the first match found
        // wins.
        foreach (GameObject root in Engine.roots)
        {
            GameObject found = Engine.Tree(root, true).Find(g => g.name == name);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>What a menu button does: calls the method on the scripts of the active root objects that have it.</summary>
    static void Send (string methodName, string targetName)
    {
        // A named target that matches nothing becomes a temporary blank object, so methods taking
        // a GameObject still receive one with that name.
        GameObject target = targetName == null ? null : Find(targetName);
        bool blank = target == null && targetName != null;
        if (blank) target = new GameObject(targetName);
        // Works on copies because the called methods may add or remove roots and components while
        // this runs.
        foreach (GameObject root in Engine.roots.ToArray())
        {
            // Skipping the target also keeps the temporary blank object from receiving the call.
            if (!root.activeSelf || root == target) continue;
            foreach (Component script in root.components.ToArray())
            {
                // The one-parameter overload is preferred; failing that, a parameterless one is
                // called with no arguments.
                MethodInfo method = Engine.FindMethod(script.GetType(), methodName, 1) ?? Engine.FindMethod(script.GetType(), methodName, 0);
                if (method != null) Engine.Call(script, method, method.GetParameters().Length == 1 ? new object[] { target } : null);
            }
        }
        if (blank) UnityEngine.Object.Destroy(target);
    }

    /// <summary>The active objects, indented under their parents, with what each widget holds and the texture of each Material that a script holds.</summary>
    static string Show ()
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject root in Engine.roots)
        {
            // Inactive roots, and in Describe inactive children, are left out together with
            // everything under them.
            if (root.activeSelf) Describe(root, "", text);
        }
        return text.ToString();
    }

    static void Describe (GameObject g, string indent, StringBuilder text)
    {
        text.Append(indent).Append(g.name);
        foreach (Component c in g.components)
        {
            // Newlines are escaped so each object stays on a single line.
            if (c is UILabel) text.Append(" \"").Append(((UILabel)c).text.Replace("\n", "\\n")).Append('"');
            if (c is UISprite) text.Append(" [").Append(((UISprite)c).spriteName).Append(']');
            if (c is UIToggle) text.Append(" = ").Append(((UIToggle)c).value);
            // The invariant culture gives a decimal point whatever the locale.
            if (c is UISlider) text.Append(" = ").Append(((UISlider)c).value.ToString(CultureInfo.InvariantCulture));
        }
        text.AppendLine();
        foreach (Component c in g.components)
        {
            foreach (FieldInfo field in c.GetType().GetFields())
            {
                // A field that is not a Material gives a one-element array holding null, which is
                // skipped below.
                Material[] materials = field.GetValue(c) as Material[] ?? new[] { field.GetValue(c) as Material };
                for (int i = 0; i < materials.Length; i++)
                {
                    if (materials[i] == null) continue;
                    // The index shows only for arrays of two or more, so playerBelt prints
                    // playerBelt[0] to playerBelt[2].
                    string index = materials.Length > 1 ? "[" + i + "]" : "";
                    Texture texture = materials[i].mainTexture;
                    text.Append(indent).Append("  (").Append(field.Name).Append(index).Append(" texture: ").Append(texture == null ? "none" : texture.name).AppendLine(")");
                }
            }
        }
        foreach (Transform child in g.transform.children)
        {
            if (child.gameObject.activeSelf) Describe(child.gameObject, indent + "  ", text);
        }
    }
}
