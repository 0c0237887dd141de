using System;
using UnityEngine;

namespace Example
{
    // Starts the game at FirstScene, then reads one command a line from standard input.
    // PlayerPrefs live in PlayerPrefs.txt, or the file named by the first argument.
    public static class Program
    {
        public static void Main(string[] args)
        {
            Host.Start(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
            Host.Wait(1f);
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                Engine.Print("> " + line);
                Host.Run(line);
            }
        }
    }
}
