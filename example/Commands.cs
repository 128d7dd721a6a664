/*
 * Turns each text command into actions on the running scene. It sets the shared Input state (mouse
 * position, button, keys and axes), calls buttons and UI components directly, and advances the
 * game with StandIn.Frame, then reports whether the run should go on. Presses are wrapped in
 * frames, so scripts see the press in one frame and the release in the next. Show walks
 * StandIn.Objects and prints one line for each active object that has something to report, folding
 * a card's child texts and materials into the card's own line. A missing argument, a bad number or
 * an unknown object surfaces as an exception, which Program prints before reading the next line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's commands (shared/SCENES.md): input for the scripts, frames, and what the scene shows.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Numbers always parse with a dot as the decimal mark, so "1.5" means one and a half whatever
    /// culture the machine uses.
    /// </summary>
    static readonly CultureInfo inv = CultureInfo.InvariantCulture;

    /// <summary>Runs one command line; false once the run should end.</summary>
    public static bool Run(string line)
    {
        // RemoveEmptyEntries collapses runs of spaces, and a blank or all-space line yields no
        // words, so it is skipped and the run continues.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        // Everything after the command word, rejoined with single spaces, so names with spaces
        // work for click, hover and scene; "click  End   Turn" looks up "End Turn".
        string rest = string.Join(" ", w.Skip(1));
        switch (w[0])
        {
            case "quit":
                return false;
            case "show":
                Show();
                break;
            case "mouse":
                // One frame runs after the move so scripts read the new position.
                Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0);
                StandIn.Frame();
                break;
            // A tap takes two frames: the button is down at the position in the first and up in
            // the second.
            case "tap":
                Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0);
                Input.mouseButton = true;
                StandIn.Frame();
                Input.mouseButton = false;
                StandIn.Frame();
                break;
            // A drag takes twelve frames: press at the start, ten steps at 10%, 20% … 100% of the
            // way, then release at the end. From 0 0 to 100 0, the pointer sits at x = 10, 20 …
            // 100 while held.
            case "drag":
                Vector3 from = new Vector3(F(w[1]), F(w[2]), 0), to = new Vector3(F(w[3]), F(w[4]), 0);
                Input.mousePosition = from;
                Input.mouseButton = true;
                StandIn.Frame();
                for (int i = 1; i <= 10; i++)
                {
                    Input.mousePosition = Vector3.Lerp(from, to, i / 10f);
                    StandIn.Frame();
                }
                Input.mouseButton = false;
                StandIn.Frame();
                break;
            // An interactable Button's onClick fires, and any IPointerClickHandler on the same
            // object is also called, so an object with both gets two reactions before the single
            // frame.
            case "click":
                GameObject clicked = Find(rest);
                Button button = clicked.GetComponent<Button>();
                if (button != null && button.interactable) button.onClick.Invoke();
                IPointerClickHandler handler = clicked.GetComponent<IPointerClickHandler>();
                if (handler != null) handler.OnPointerClick(new PointerEventData());
                StandIn.Frame();
                break;
            case "hover":
                // Calls the hover sound directly, with no frame; an object without
                // PlayButtonSounds makes GetComponent give null and the call throw.
                Find(rest).GetComponent<PlayButtonSounds>().PlayHover();
                break;
            case "key":
                // Enum.Parse needs the exact KeyCode member name and throws on anything else; the
                // key is down for one frame and up for the next.
                KeyCode key = Enum.Parse<KeyCode>(w[1]);
                Input.SetKey(key, true);
                StandIn.Frame();
                Input.SetKey(key, false);
                StandIn.Frame();
                break;
            case "hold":
            case "free":
                // Unlike key, no frame runs, and the key stays in its new state until the opposite
                // command, so later waits or taps run with it held.
                Input.SetKey(Enum.Parse<KeyCode>(w[1]), w[0] == "hold");
                break;
            case "axis":
                // The axis name is every word between the command and the last word, which is the
                // value; "axis Mouse X 0.5" has 4 words, so Skip(1).Take(2) gives "Mouse X" and
                // the value is 0.5.
                Input.SetAxis(string.Join(" ", w.Skip(1).Take(w.Length - 2)), F(w[w.Length - 1]));
                break;
            case "select":
                // The object name here is a single word, and the index is assigned directly with
                // no frame.
                Find(w[1]).GetComponent<TMP_Dropdown>().value = int.Parse(w[2], inv);
                break;
            case "type":
                TMP_InputField field = Find(w[1]).GetComponent<TMP_InputField>();
                // Characters go in one at a time through Append, after spaces between words were
                // collapsed to one; each is handed to the field separately, so the field can treat
                // each on its own.
                foreach (char c in string.Join(" ", w.Skip(2))) field.Append(c);
                break;
            case "wait":
                // Seconds become a frame count by dividing by Time.deltaTime and rounding to the
                // nearest whole number; a result of zero or less runs no frame.
                for (int i = (int)Math.Round(F(w[1]) / Time.deltaTime); i > 0; i--) StandIn.Frame();
                break;
            case "scene":
                SceneManager.LoadScene(rest);
                // One frame after loading lets the new scene's scripts start before the next
                // command.
                StandIn.Frame();
                break;
            case "seed":
                // Fixes UnityEngine.Random's sequence so runs repeat the same random choices.
                UnityEngine.Random.InitState(int.Parse(w[1], inv));
                break;
            default:
                // An unknown word is reported and the run continues.
                Console.WriteLine("Unknown command: " + w[0]);
                break;
        }
        // Application.Quit sets StandIn.quit during a frame, so any command that ran frames can
        // end the run here.
        return !StandIn.quit;
    }

    static float F(string s) => float.Parse(s, inv);

    /// <summary>
    /// Only active objects are found; throwing instead of returning null gives each command a
    /// message that names the missing object.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("No active object named " + name);

    /// <summary>The scene's name, then a line for each active object that shows something.</summary>
    static void Show()
    {
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        // With no active MainCamera this is null, and Show then prints no screen positions.
        Camera main = Camera.main;
        foreach (GameObject go in StandIn.Objects())
        {
            // A card's texts and materials are shown on the card's own line.
            Transform parent = go.transform.parent;
            // Inactive objects are skipped, and so are a card's direct children, because the
            // card's own pass below already lists them.
            if (!go.activeInHierarchy || (parent != null && parent.GetComponent<CardController>() != null)) continue;
            List<string> parts = new List<string>();
            if (go.tag != "Untagged") parts.Add("[" + go.tag + "]");
            // Objects with a collider also print their screen position in whole pixels, giving the
            // coordinates that tap and drag need to hit them.
            if (go.GetComponent<Collider>() != null && main != null)
            {
                Vector3 p = main.WorldToScreenPoint(go.transform.position);
                parts.Add(string.Format(inv, "at {0:0} {1:0}", p.x, p.y));
            }
            // Passing the object as its own owner makes its text print without a name prefix,
            // while a card's children print as Attack="…" and so on.
            AddParts(go, parts, go);
            if (go.GetComponent<CardController>() != null)
                for (int i = 0; i < go.transform.childCount; i++) AddParts(go.transform.GetChild(i).gameObject, parts, go);
            if (go.GetComponent<Character>() is Character ch)
                parts.Add(string.Format("pos {0} vel {1} state {2} grounded {3}", go.transform.position, ch.rb.velocity, ch.CurrentState?.GetType().Name, ch.grounded));
            if (go.GetComponent<Camera>() != null) parts.Add("rot " + go.transform.eulerAngles);
            // A tag alone is not worth a line: a tagged object needs at least two parts and an
            // untagged one at least one, so an empty untagged holder such as HandArea prints
            // nothing.
            if (parts.Count > (go.tag != "Untagged" ? 1 : 0)) Console.WriteLine(go.name + " " + string.Join(" ", parts));
        }
    }

    static void AddParts(GameObject go, List<string> parts, GameObject owner)
    {
        // Newlines are escaped so each object stays on one output line.
        if (go.GetComponent<TMP_Text>() is TMP_Text text) parts.Add((go == owner ? "" : go.name + "=") + "\"" + text.text.Replace("\n", "\\n") + "\"");
        if (go.GetComponent<Image>() is Image image)
        {
            // The fill amount prints with up to three decimals, so 0.5 shows as 0.5 and 1 as 1.
            parts.Add(string.Format(inv, "fill {0:0.###}", image.fillAmount));
            if (image.sprite != null) parts.Add("sprite " + image.sprite.name);
            AddMaterial(image.material, parts);
        }
        if (go.GetComponent<Renderer>() is Renderer renderer) AddMaterial(renderer.material, parts);
        if (go.GetComponent<Button>() is Button button) parts.Add("interactable " + button.interactable);
        if (go.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown) parts.Add("value " + dropdown.value);
        if (go.GetComponent<TMP_InputField>() is TMP_InputField field) parts.Add("input \"" + field.text + "\"");
    }

    static void AddMaterial(Material material, List<string> parts)
    {
        // Only the stencil properties the material actually has are printed, each as name=value in
        // invariant format.
        foreach (string property in new[] { "_Stencil", "_StencilOp", "_StencilComp" })
            if (material.HasFloat(property)) parts.Add(string.Format(inv, "{0}={1}", property, material.GetFloat(property)));
    }
}
