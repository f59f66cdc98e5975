// The start: does Unity's part for the game's scripts. Loads the scene "Main", then reads commands from
// standard input, one a line (click PATH, type PATH TEXT, key NAME, wait SECONDS); after each it runs
// half a second of frames (wait: its seconds) and prints the screen. At the end of input the game quits.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Main");
        Host.Run(0.5f);
        Console.Write(Host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 3);
            if (words[0] == "") continue;
            Console.WriteLine("> " + line.Trim());
            float seconds = 0.5f;
            try
            {
                switch (words[0])
                {
                    case "click": Host.Click(words[1]); break;
                    case "type": Host.Type(words[1], words.Length > 2 ? words[2] : ""); break;
                    case "key": Host.Press(Enum.Parse<KeyCode>(words[1])); break;
                    case "wait": seconds = float.Parse(words[1], CultureInfo.InvariantCulture); break;
                    default: throw new FormatException("unknown command");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("commands: click PATH, type PATH TEXT, key NAME, wait SECONDS (" + e.Message + ")");
                continue;
            }
            Host.Run(seconds);
            Console.Write(Host.Screen());
        }
        Host.Quit();
    }
}
