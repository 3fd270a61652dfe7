using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes with the commands a user types and reads what the game shows.
public abstract class Driver
{
    protected static readonly string[] ClueIds = { "1", "2", "3", "4", "5", "h" };

    readonly StringWriter output = new StringWriter();

    protected Driver()
    {
        Console.SetOut(output);
        csAdmob.Instance = null;
        PlayerPrefs.SetInt("recom", 0);
    }

    protected string Output { get { return output.ToString(); } }

    protected int Lines(string line)
    {
        return Output.Split(Environment.NewLine).Count(l => l == line);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    // Looks away, then holds the gaze on the target for a second.
    protected static void Select(string name)
    {
        Do("look", "wait 0.1", "look " + name, "wait 1");
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Part<T>(string name) where T : Component
    {
        return Find(name).GetComponent<T>();
    }

    protected static bool Shown(string name)
    {
        return Part<UI_Window>(name).getShow();
    }

    protected static bool AtView(int viewpoint)
    {
        Vector3 view = Part<Game_Manager>("Game_Manager").arrCamPos[viewpoint];
        return Vector3.Distance(Find("Camera").transform.position, view) < 0.01f;
    }

    // From a new play scene through the title and the info screen into play.
    protected static void StartPlay()
    {
        Program.Open("play");
        Do("wait 2.5");
        Select("ui_main_btn_start");
        Do("wait 3.5");
        Select("ui_info_btn_confirm");
        Do("wait 2.5");
    }

    protected static void Catch(string id)
    {
        Select("raycast_sign" + id);
        Do("wait 3");
        Select("ui_clue" + id + "_btn_confirm");
    }

    // A new play scene, moved on by the game's own call to its end screen.
    protected static void StartEnd(int recom)
    {
        Program.Open("play");
        PlayerPrefs.SetInt("recom", recom);
        Do("wait 2.5");
        Part<Game_Manager>("Game_Manager").onEnd();
        Do("look", "wait 0.5");
    }
}
