using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Console host that plays the engine's part. Each line of input is either a script's class name,
/// which puts a new GameObject of that name with that script into the scene and starts it, or
/// "Name Method [value]", which sends that message to the object of that name. At the end of input
/// the application quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Run(Console.In);
    }

    public static void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (words.Length == 1)
            {
                GameObject gameObject = new GameObject(words[0]);
                gameObject.AddComponent(Type.GetType(words[0]));
                gameObject.SendMessage("Start");
            }
            else if (words.Length > 1)
            {
                GameObject.Find(words[0]).SendMessage(words[1], words.Length > 2 ? words[2] : null);
            }
        }

        // Quitting sends OnApplicationQuit to every object, then the scene is torn down.
        foreach (GameObject gameObject in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            gameObject.SendMessage("OnApplicationQuit");
            GameObject.Destroy(gameObject);
        }
    }
}
