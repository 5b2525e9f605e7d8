using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the example's game from empty PlayerPrefs in a file of its own and drives it
    /// through the console's commands; Output holds every line it wrote.</summary>
    public abstract class Play : IDisposable
    {
        readonly StringWriter output = new StringWriter();
        readonly TextWriter console = Console.Out;
        readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        GameConsole game;

        protected Play()
        {
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
            Console.SetOut(output);
        }

        /// <summary>Starts the game at the menu, as the program does, or keeps it running.</summary>
        protected string Run(string commands)
        {
            game ??= GameConsole.Start();
            int start = output.GetStringBuilder().Length;
            foreach (string line in commands.Split('\n')) game.Execute(line);
            return output.ToString().Substring(start);
        }

        /// <summary>A new run of the program, with the PlayerPrefs of the one before.</summary>
        protected void Restart() => game = null;

        protected static string Show(string name) => Shown(Engine.FindAny(name));

        static string Shown(GameObject g) => g == null ? "missing" : g.activeSelf ? "on" : "off";

        protected static T Get<T>(string name) => Engine.FindAny(name).GetComponent<T>();

        protected string Output => output.ToString();

        public void Dispose()
        {
            Console.SetOut(console);
            File.Delete(prefs);
        }
    }
}
