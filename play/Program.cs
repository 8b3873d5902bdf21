/*
 * Runs the game in a console. A background thread turns key presses, or redirected input, into a
 * queue. The main loop takes at most one key per frame, turns it into engine input, steps the
 * engine and paces frames to wall-clock time. Every 50 frames it prints the character's state.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program
{
    static void Main()
    {
        ConcurrentQueue<int> keys = new ConcurrentQueue<int>();
        // The thread is a background thread, so a reader blocked on input never keeps the process
        // alive after Main returns. A -1 (end of redirected input) is queued and ends the reader.
        new Thread(() =>
        {
            int key;
            do
            {
                key = Console.IsInputRedirected ? Console.In.Read() : Console.ReadKey(true).KeyChar;
                keys.Enqueue(key);
            }
            while (key != -1);
        }) { IsBackground = true }.Start();

        Engine.AddScene(0, Scene0.Build);
        // This only marks scene 0 as pending; the scene is built at the end of the first
        // Engine.Step.
        SceneManager.LoadScene(0);
        Stopwatch clock = Stopwatch.StartNew();
        for (int frame = 1; ; frame++)
        {
            if (keys.TryDequeue(out int key))
            {
                if (key == -1 || char.ToLower((char)key) == 'q')
                {
                    return;
                }
                if (key == ' ')
                {
                    Input.PressKey("space");
                }
                if (char.ToLower((char)key) == 't')
                {
                    Input.BeginTouch();
                }
            }
            Engine.Step();
            if (frame % 50 == 0)
            {
                Status();
            }
            // Waits until wall time reaches frame × deltaTime: frame 50 waits until 1 s has passed
            // at 0.02 s per frame. A frame that is already late doesn't sleep, so the loop catches
            // up.
            while (clock.Elapsed.TotalSeconds < frame * Time.deltaTime)
            {
                Thread.Sleep(1);
            }
        }
    }

    static void Status()
    {
        GameObject character = GameObject.Find("character");
        Player player = character.GetComponent<Player>();
        Console.WriteLine($"time {Time.time:F1} position {character.transform.position} phase {GameObject.Find("_GameManager").GetComponent<GameManager>().getFase()}"
            + $" speed {player.ballSpeed} bad items {player.badItens?.Count ?? 0} walk {Walk(character)}"
            + $" background {GameObject.Find("BG").GetComponent<Renderer>().material.color} text \"{GameObject.Find("GameOver").GetComponent<Text>().text}\"");
    }

    public static string Walk(GameObject character)
    {
        // GetBool serves as the predicate, so this returns the first of the four stage names whose
        // Animator bool is true, or null if none is.
        return Array.Find(new[] { "baby", "boyWalk", "adultWalk", "oldWalk" }, character.GetComponent<Animator>().GetBool);
    }
}
