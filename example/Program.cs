// Plays the game's scenes in place of Unity, with the user's input read as one command a line from
// standard input; see the README for the commands.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        // Reads until standard input ends, when ReadLine gives null.
        while ((line = Console.ReadLine()) != null)
        {
            // Only the errors of a malformed command are caught: a bad number gives
            // FormatException, a missing word IndexOutOfRangeException, an unknown touch phase
            // ArgumentException. The line is reported and reading goes on; any other exception
            // ends the program.
            try
            {
                Run(line.Trim());
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("could not read: " + line);
            }
        }
    }

    private static void Run(string line)
    {
        // Runs of spaces count as one; a blank line gives no words and does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "wait":
                // Steps 0.02-second frames until the time given is used up. The 0.001 slack
                // absorbs float rounding, so "wait 1" takes 50 frames, not 51, and "wait 0" takes
                // none.
                for (float left = Number(words[1]); left > 0.001f; left -= 0.02f)
                    Engine.Frame();
                break;
            case "click":
                // The label is the whole rest of the line, spaces included; the line is trimmed
                // and begins with "click", so its first five characters are that word.
                GUI.Click(line.Substring(5).Trim());
                Engine.Frame();
                break;
            case "key":
            case "button":
                // Keys and buttons share one press, seen only in the frame stepped just after.
                Input.Press(words[1]);
                Engine.Frame();
                break;
            case "touch":
                // Form: touch x y phase [finger]. The phase name is matched ignoring case, and the
                // finger defaults to 0.
                TouchPhase phase = Enum.Parse<TouchPhase>(words[3], true);
                Input.SetTouch(words.Length > 4 ? int.Parse(words[4]) : 0, new Vector2(Number(words[1]), Number(words[2])), phase);
                Engine.Frame();
                break;
            case "call":
                // No frame is stepped: the message runs at once, and any Update it affects waits
                // for the next command that steps one.
                GameObject target = Named(words[1]);
                if (target)
                    target.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
                break;
            case "hit":
                GameObject a = Named(words[1]), b = Named(words[2]);
                if (a && b)
                    Engine.Collide(a, b);
                break;
            case "move":
                GameObject moved = Named(words[1]);
                if (moved)
                    moved.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    private static float Number(string word)
    {
        // Reads a dot as the decimal point whatever the machine's culture.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    // Found even when inactive, as an inspector reference is.
    private static GameObject Named(string name)
    {
        GameObject found = AnyNamed(name);
        // The null return makes the caller's truth test skip the command after this message.
        if (!found)
            Console.WriteLine("no object " + name);
        return found;
    }

    private static GameObject AnyNamed(string name)
    {
        // When names repeat, the first in creation order wins. Car prefabs lie outside the scene,
        // so only their clones are found.
        return Engine.scene.FirstOrDefault(g => g.name == name);
    }

    private static object Argument(string word)
    {
        // Tried in order: integer, object name, plain string. "3" is passed as the number 3 even
        // if an object is named 3.
        if (int.TryParse(word, out int number))
            return number;
        GameObject found = AnyNamed(word);
        return found ? found : (object)word;
    }

    private static void Show()
    {
        Console.WriteLine("-- scene " + Application.loadedLevel + " " + Scenes.Names[Application.loadedLevel] + ", timeScale " + Time.timeScale);
        // What OnGUI drew in the last stepped frame; empty before the first frame.
        foreach (string drawn in GUI.drawn)
            Console.WriteLine("  " + drawn);
        foreach (GameObject g in Engine.scene.Where(g => g.activeSelf))
        {
            Text text = (Text)g.GetComponent(typeof(Text));
            TextMeshProUGUI pro = (TextMeshProUGUI)g.GetComponent(typeof(TextMeshProUGUI));
            if (text || pro)
                Console.WriteLine("  text \"" + (text ? text.text : pro.text) + "\" on " + g.name);
        }
        Console.WriteLine("  active: " + string.Join(", ", Engine.scene.Where(g => g.activeSelf).Select(Describe)));
    }

    private static string Describe(GameObject g)
    {
        string description = g.name;
        // Only objects tagged "car" get a position; clones keep the tag from their prefab.
        if (g.tag == "car")
            description += " at " + g.transform.position;
        Renderer renderer = g.renderer;
        // A hidden renderer is reported before any offset, and only the x of the texture offset is
        // checked.
        if (renderer && !renderer.enabled)
            description += " (not drawn)";
        else if (renderer && renderer.material.GetTextureOffset("_MainTex").x != 0)
            description += " (texture offset " + renderer.material.GetTextureOffset("_MainTex") + ")";
        return description;
    }
}
