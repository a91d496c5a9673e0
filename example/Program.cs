// Starts the AreaSelect scene and reads commands from standard input, one a line, until its end:
// click NAME [X Y], click, wait SECONDS, show NAME, show DataManager (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Invariant culture makes float.TryParse accept "1.5" whatever the machine's locale, and
        // makes printed numbers such as normalizedTime use a dot.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The level is loaded, the scene built and one frame run before the first command, so
        // commands find objects after their Awake and Start.
        AreaSelectScene scene = AreaSelectScene.Start();
        string line;
        // ReadLine returns null at the end of input, which ends the loop and the program.
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets repeated spaces separate words; a blank line gives no words
            // and is skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // The second word or null: "click" alone passes null, a tap on empty space.
            string name = words.Length > 1 ? words[1] : null;
            // Needs exactly four words with both coordinates parsing, e.g. "click area_1_button 49
            // 100" taps at (49, 100); a four-word click whose coordinates fail to parse falls to
            // unknown command, since the next branch takes at most two words.
            if (words[0] == "click" && words.Length == 4 && float.TryParse(words[2], out float x) && float.TryParse(words[3], out float y))
            {
                Report(scene.Click(name, new Vector2(x, y)), name);
            }
            else if (words[0] == "click" && words.Length <= 2)
            {
                Report(scene.Click(name), name);
            }
            else if (words[0] == "wait" && words.Length == 2 && float.TryParse(name, out float seconds))
            {
                // "wait 1.5" runs ceil(1.5 × 30 − 0.001) = 45 frames.
                scene.Wait(seconds);
            }
            else if (words[0] == "show" && words.Length == 2)
            {
                Console.WriteLine(Show(scene, name));
            }
            else
            {
                // E.g. "click a b" or "wait x" land here.
                Console.WriteLine("unknown command: " + line);
            }
        }
    }

    /// <summary>
    /// Prints only for an unknown name; a known click prints nothing here, and any output comes
    /// from the scripts and the audio sources.
    /// </summary>
    private static void Report(bool known, string name)
    {
        if (!known)
        {
            Console.WriteLine("no object " + name);
        }
    }

    private static string Show(AreaSelectScene scene, string name)
    {
        if (name == "DataManager")
        {
            // Every public field of DataManager, read by reflection from DataManager.Instance, as
            // "name value".
            return "DataManager: " + string.Join(", ", typeof(DataManager).GetFields().Select(f => f.Name + " " + f.GetValue(DataManager.Instance)));
        }
        // The !g test catches an object that a level load destroyed but that is still in the
        // dictionary.
        if (!scene.objects.TryGetValue(name, out GameObject g) || !g)
        {
            return "no object " + name;
        }
        // activeSelf, not the hierarchy: a child of a hidden parent still reports True.
        List<string> parts = new List<string> { "active " + g.activeSelf, "position " + g.transform.position, "rotation " + g.transform.eulerAngles };
        Button button = g.GetComponent<Button>();
        if (button)
        {
            parts.Add("interactable " + button.interactable);
        }
        ScrollRect scrollRect = g.GetComponent<ScrollRect>();
        if (scrollRect)
        {
            parts.Add("enabled " + scrollRect.enabled);
        }
        Animator animator = g.GetComponent<Animator>();
        if (animator)
        {
            parts.Add("state '" + animator.state + "' normalizedTime " + animator.GetCurrentAnimatorStateInfo(0).normalizedTime.ToString("0.00"));
            parts.Add("bools [" + string.Join(" ", animator.bools.Select(b => b.Key + "=" + b.Value)) + "] triggers [" + string.Join(" ", animator.triggers) + "]");
        }
        // One part per Renderer on the object, so several renderers all show.
        parts.AddRange(g.transform.GetComponents<Renderer>().Select(r => "sorting " + r.sortingLayerName + " " + r.sortingOrder));
        return name + ": " + string.Join(", ", parts);
    }
}
