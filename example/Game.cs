/*
 * Begin passes Scenes.Build to Engine and loads index 0. Run then takes one command line, splits
 * off the first word as the verb and passes the rest on as a single argument. A wait becomes a
 * count of Engine.Frame calls, and a key goes to Engine.Key. A click invokes a public method,
 * found by reflection, on an active component of the named type. Enter, exit and hit pass the
 * first active Player-tagged object and a named active object to the matching Engine contact
 * method. Show prints global settings, the stored prefs and an indented tree of active objects.
 * Names match exactly, and the first match in Engine.Objects order wins.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The engine's part of a run: loads the first scene, then plays typed commands as the player and the
// device would (frames, button clicks, keys, contacts) and shows what can be seen.
public static class Game
{
    public static void Begin()
    {
        // Index 0 is the first entry of Scenes.Build, so a run always starts in the Loading scene.
        Engine.SetScenes(Scenes.Build);
        Engine.Load(0);
    }

    // Any object of the loaded scene by name, active or not.
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Unlike Find, this skips an object that is inactive itself or sits under an inactive parent.
    /// </summary>
    static GameObject Active(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public static void Run(string line)
    {
        // The line splits into at most two pieces: "click MenuManager.Select 3" gives "click" and
        // "MenuManager.Select 3". A blank line gives no words, so FirstOrDefault is null and the
        // null case does nothing.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            // FrameTime is unscaled, so "wait 0.5" always runs 30 frames whatever Time.timeScale
            // is. A negative value, or one under half a frame, runs none.
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Engine.Frame();
                break;
            case "click":
                Click(arg);
                break;
            case "enter":
                Touch(arg, Engine.Enter);
                break;
            case "exit":
                Touch(arg, Engine.Exit);
                break;
            case "hit":
                Touch(arg, Engine.Hit);
                break;
            // Enum.TryParse here is case-sensitive, so "key Escape" presses the key and "key
            // escape" falls through to the message below.
            case "key" when Enum.TryParse(arg, out KeyCode key):
                Engine.Key(key);
                break;
            case "show":
                Show();
                break;
            // This is reached only when a when clause above rejected the argument, as with "wait
            // soon", because a failed guarded case goes on to later labels for the same word.
            case "wait":
            case "key":
                Console.WriteLine(words[0] + " does not take '" + arg + "'");
                break;
            default:
                Console.WriteLine("unknown command: " + line.Trim());
                break;
        }
    }

    // Calls a public method on a component of an active object, as a UI button does.
    static void Click(string arg)
    {
        // "MenuManager.Select 3" gives the type MenuManager, the method Select and the argument
        // "3". "GameManager.Pause" has no second part.
        var parts = arg.Split(' ', 2);
        var name = parts[0].Split('.');
        // The match is on the short type name. Only active objects are searched, but a disabled
        // component on an active object still matches.
        var target = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>())
            .FirstOrDefault(c => c.GetType().Name == name[0]);
        // A name without exactly one dot gives no method, so the message below names either the
        // missing second part or nothing.
        var method = name.Length == 2 ? target?.GetType().GetMethod(name[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static) : null;
        if (target == null) Console.WriteLine("no active " + name[0] + " in the scene");
        else if (method == null) Console.WriteLine(name[0] + " has no public method " + name.ElementAtOrDefault(1));
        else Engine.Frame(() =>
        {
            // The call runs as the frame's event, after that frame's Start calls and before its
            // Update. A scene load it requests then happens at the end of that same frame.
            try
            {
                // A one-parameter method gets the text after the name as a string, or null when
                // none was given. Other methods are called with no arguments.
                method.Invoke(target, method.GetParameters().Length == 1 ? new object[] { parts.ElementAtOrDefault(1) } : null);
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps the script's own exception, so printing the inner one shows the
                // real error and lets the run go on, as Engine.Send does for messages.
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + arg);
            }
        });
    }

    // The active car tagged Player and the named object come into contact.
    static void Touch(string name, Action<GameObject, GameObject> contact)
    {
        // In the Race scene Car1 to Car5 are all tagged Player, so this is the first of them that
        // is active.
        var car = GameObject.FindGameObjectWithTag("Player");
        var other = Active(name);
        if (car == null) Console.WriteLine("no active car tagged Player");
        else if (other == null) Console.WriteLine("no active object " + name);
        else if (other.GetComponent<Collider>() == null) Console.WriteLine(name + " has no collider");
        else contact(car, other);
    }

    static void Show()
    {
        var settings = RCC_Settings.Instance;
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, time scale {Time.timeScale}, volume {AudioListener.volume}, " +
            $"skybox {RenderSettings.skybox?.name ?? "none"}, accelerometer steering {settings.useAccelerometerForSteering}, " +
            $"steering wheel {settings.useSteeringWheelForSteering}");
        Console.WriteLine("prefs: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + " " + p.Value)));
        // Only roots start a walk, and each root's children are reached through the recursive
        // overload.
        foreach (var root in Engine.Objects.Where(o => o.transform.parent == null)) Show(root, 0);
    }

    static void Show(GameObject go, int depth)
    {
        // Testing activeSelf rather than activeInHierarchy still hides a whole subtree, because
        // children are only printed from a shown parent.
        if (!go.activeSelf) return;
        var seen = new List<string>();
        foreach (var c in go.GetComponents<Component>())
        {
            string kind = c.GetType().Name;
            if (c is Text text) seen.Add($"text \"{text.text}\"");
            if (c is Image image) seen.Add($"fill {image.fillAmount:0.##}");
            // state stays null until Play has named one, so an animator that was never played adds
            // nothing.
            if (c is Animator animator && animator.state != null) seen.Add("playing " + animator.state);
            if (c is AudioSource sound && sound.isPlaying) seen.Add("sound playing");
            if (c is AudioSource shot && shot.lastOneShot != null) seen.Add("played " + shot.lastOneShot.name);
            // Renderer needs its own test because it is not a Behaviour and has its own enabled
            // flag.
            if (c is Behaviour b && !b.enabled || c is Renderer r && !r.enabled) seen.Add(kind + " off");
            if (c is Rigidbody body && body.isKinematic) seen.Add("kinematic");
            if (c is RCC_Camera cam && cam.playerCar != null) seen.Add(kind + " follows " + cam.playerCar.name);
            if (c is RCC_CameraOrbit orbit && orbit.target != null) seen.Add(kind + " follows " + orbit.target.name);
        }
        // Zero position and rotation are left out. Checkpoint1 therefore lists both its position
        // and its 90-degree turn, while Canvas lists neither.
        if (go.transform.position != Vector3.zero) seen.Add("position " + go.transform.position);
        if (go.transform.eulerAngles != Vector3.zero) seen.Add("rotation " + go.transform.eulerAngles);
        // Each level of depth indents by two spaces.
        Console.WriteLine(new string(' ', 2 * depth) + go.name + (seen.Count > 0 ? ": " + string.Join(", ", seen) : ""));
        foreach (Transform child in go.transform) Show(child.gameObject, depth + 1);
    }
}
