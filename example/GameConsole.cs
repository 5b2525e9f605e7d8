/*
 * Plays the game from typed lines. Execute strips the text after '#' and splits the rest into
 * words. It then runs a built-in command (scene, wait, key, touch, leave, move, show) or, failing
 * those, Call, which works on the named object's components by reflection. Start must run first,
 * because it registers the scenes as build indices 0 to 4. Each command that does not throw is
 * followed by one frame; an error is printed and no frame runs.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Example
{
    /// <summary>Plays the game from commands: what the engine, a touch screen or a device would do.</summary>
    public class GameConsole
    {
        /// <summary>Registers the scenes in build order and loads scene 0.</summary>
        public static GameConsole Start()
        {
            Engine.Reset();
            Engine.RegisterScene("menu", Scenes.Menu);
            Engine.RegisterScene("garage", Scenes.Garage);
            Engine.RegisterScene("game", Scenes.Hunt);
            Engine.RegisterScene("level", Scenes.Level);
            Engine.RegisterScene("race", Scenes.Race);
            Engine.LoadScene(0);
            Engine.Frame();
            return new GameConsole();
        }

        public void Execute(string line)
        {
            // Example: "BuyBtn Click  # tap" becomes [BuyBtn, Click]; a blank or comment-only line
            // gives no words and does nothing.
            string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            try
            {
                Run(words);
                Engine.Frame();
            }
            catch (Exception e)
            {
                // Invoke wraps a called method's exception in TargetInvocationException, so the
                // inner exception's message is the one printed.
                Console.WriteLine("Error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }

        static void Run(string[] w)
        {
            switch (w[0])
            {
                // The when guards send a built-in name with the wrong word count past the switch,
                // so "scene" alone fails below as an unknown command.
                case "scene" when w.Length == 2:
                    Application.LoadLevel(w[1]);
                    return;
                case "wait" when w.Length == 2:
                    // Frames = round(seconds / FrameTime), less one here because Execute runs the
                    // last. With a frame time of 0.1, "wait 0.5" gives 5: the loop runs 4. A zero
                    // or negative wait still gets Execute's one frame.
                    for (int i = (int)Math.Round(Parse<float>(w[1]) / Engine.FrameTime); i > 1; i--) Engine.Frame();
                    return;
                case "key" when w.Length == 2:
                    var key = Parse<KeyCode>(w[1]);
                    // The key stays down for exactly one frame; the frame Execute runs next sees
                    // it released.
                    Engine.PressKey(key);
                    Engine.Frame();
                    Engine.ReleaseKey(key);
                    return;
                case "touch" when w.Length == 3:
                case "leave" when w.Length == 3:
                    Engine.Touch(Find(w[1]), Find(w[2]), w[0] == "touch");
                    return;
                case "move" when w.Length == 5:
                    Find(w[1]).transform.position = new Vector3(Parse<float>(w[2]), Parse<float>(w[3]), Parse<float>(w[4]));
                    return;
                case "show" when w.Length == 2:
                    Console.WriteLine(Show(Find(w[1])));
                    return;
            }
            if (w.Length < 2) throw new ArgumentException("unknown command: " + string.Join(" ", w));
            Call(Find(w[0]), w[1], w.Skip(2).ToArray());
        }

        static GameObject Find(string name) => Engine.FindAny(name) ?? throw new ArgumentException("no object " + name);

        /// <summary>What a button does: selects the object and calls the method on each component
        /// that has it; where none has, sets the field or property of that name.</summary>
        static void Call(GameObject target, string method, string[] args)
        {
            // Selecting first makes the target the current selection while its methods run, as a
            // clicked button would be.
            EventSystem.current.SetSelectedGameObject(target);
            const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            bool called = false;
            foreach (var c in target.GetComponents<Component>())
            {
                // Matches by name and argument count only, private methods included; among
                // overloads with that count, the first one returned is used.
                var m = c.GetType().GetMethods(any).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                called = true;
                var values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
                // A method returning IEnumerator is run as a coroutine on its MonoBehaviour; any
                // other result is dropped.
                if (m.Invoke(c, values) is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            if (called) return;
            foreach (var c in target.GetComponents<Component>())
            {
                var f = c.GetType().GetField(method, any);
                var p = c.GetType().GetProperty(method, any);
                // The fallback needs exactly one argument. A field wins over a property, and a
                // property without a setter is skipped. Only the first component that has either
                // is set.
                if (args.Length != 1 || (f == null && p?.SetMethod == null)) continue;
                if (f != null) f.SetValue(c, Convert(args[0], f.FieldType));
                else p.SetValue(c, Convert(args[0], p.PropertyType));
                return;
            }
            throw new ArgumentException("no method or field " + method + " on " + target.name);
        }

        static T Parse<T>(string s) => (T)Convert(s, typeof(T));

        static object Convert(string s, Type type)
        {
            if (type == typeof(string)) return s;
            if (type.IsEnum) return Enum.Parse(type, s, true);
            if (type == typeof(Vector3))
            {
                // A Vector3 is written "x,y,z", e.g. "1,2.5,0"; fewer than three parts throws.
                float[] v = s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                return new Vector3(v[0], v[1], v[2]);
            }
            // Invariant culture makes "2.5" read as a float in every locale.
            return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
        }

        static string Show(GameObject g)
        {
            // The text comes from the first of UI Text, GUIText or TextMesh found; Graphic also
            // covers an Image's color.
            string text = g.GetComponent<UnityEngine.UI.Text>()?.text ?? g.GetComponent<GUIText>()?.text ?? g.GetComponent<TextMesh>()?.text;
            Color? color = g.GetComponent<UnityEngine.UI.Graphic>()?.color ?? g.GetComponent<GUIText>()?.color ?? g.GetComponent<TextMesh>()?.color;
            return g.name + " active=" + g.activeSelf + " position=" + g.transform.position
                + (text != null ? " text=\"" + text + "\"" : "") + (color != null ? " color=" + color : "");
        }
    }
}
