// The example does the engine's part: it registers the scenes, loads scene 0 and plays the game
// from typed commands, one a line (see README.md).
using System;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            var console = GameConsole.Start();
            string line;
            while (!UnityEngine.Engine.Quitting && (line = Console.ReadLine()) != null)
                console.Execute(line);
        }
    }
}
