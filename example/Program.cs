// The start: does the engine's part. It builds the intro and play scenes in code from the game's
// classes, loads the intro and runs 60 frames a second on commands read one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Printed whenever a line matches no case below, including a blank line and a "wait" whose
    /// number does not parse.
    /// </summary>
    const string Commands = "commands: wait S, look NAME, look, tap, back, pause, resume, show";
    /// <summary>
    /// Clue i pairs with signs[i] and with viewpoint arrCamPos[i + 1], so these six ids take
    /// viewpoints 1 to 6, and "h" takes the sign below the floor at (0, -3, -6).
    /// </summary>
    static readonly string[] ClueIds = { "1", "2", "3", "4", "5", "h" };

    /// <summary>
    /// The camera object of the scene last built; BuildIntro and BuildPlay each set it, and "look",
    /// "show" and every camera path rely on it.
    /// </summary>
    static GameObject head;

    public static void Main()
    {
        // The intro is built before any command is read, so head is already set when the first
        // "look" or "show" runs.
        Open("intro");
        string line;
        // Stops at the end of input or once something calls Application.Quit, which sets
        // World.quit.
        while (!World.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Open(string scene)
    {
        // Reset runs first so no objects, input or pending load carry over; registering again only
        // overwrites the same two builders.
        World.Reset();
        World.Register("intro", BuildIntro);
        World.Register("play", BuildPlay);
        World.Load(scene);
    }

    public static void Run(string command)
    {
        // At most two parts: the command and the rest of the line kept whole, so "look" can take a
        // name that holds spaces.
        string[] words = command.Trim().Split(' ', 2);
        switch (words[0])
        {
            // Seconds become frames at 60 a second, rounded: "wait 0.5" runs 30 frames and "wait
            // 0.01" runs 1. A zero or negative time runs none, and the loop stops early if the
            // game quits.
            case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                for (int frame = (int)Math.Round(seconds * 60); frame > 0 && !World.quit; frame--)
                    World.Frame();
                break;
            // With no name the head turns straight up, by pitch alone.
            case "look" when words.Length == 1:
                head.transform.rotation = Quaternion.LookRotation(Vector3.up);
                break;
            case "look":
                // Find only sees active objects, so a hidden window reports "no object".
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                    Console.WriteLine("no object " + words[1]);
                else
                    head.transform.rotation = Quaternion.LookRotation(target.transform.position - head.transform.position);
                break;
            // A press frame and then a release frame, so scripts see GetMouseButtonDown on the
            // first and GetMouseButtonUp on the second.
            case "tap":
                Input.mouseHeld = true;
                World.Frame();
                Input.mouseHeld = false;
                World.Frame();
                break;
            case "back":
                // Escape is held for exactly one frame, so GetKey(Escape) is true only during it.
                Input.escapeHeld = true;
                World.Frame();
                Input.escapeHeld = false;
                break;
            case "pause":
            case "resume":
                // Every live behaviour gets OnApplicationPause with true for "pause" and false for
                // "resume".
                World.Pause(words[0] == "pause");
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine(Commands);
                break;
        }
    }

    static void Show()
    {
        Console.WriteLine("camera " + head.transform.position);
        foreach (GameObject o in World.objects)
        {
            Renderer renderer = o.GetComponent<Renderer>();
            // Only active objects with a renderer whose alpha is above zero are listed, the ones a
            // player could see.
            if (!o.activeSelf || renderer == null || renderer.material.color.a <= 0)
                continue;
            // The texture under _MainTex, printed as "none" when none was set.
            Texture2D texture = renderer.material.GetTexture("_MainTex");
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} alpha {1:F2} texture {2}",
                o.name, renderer.material.color.a, texture ? texture.name : "none"));
        }
    }

    static void BuildIntro()
    {
        head = Thing("Camera", new Vector3());
        // The ads object is built in the intro scene only.
        Thing("csAdmob", new Vector3()).AddComponent<csAdmob>();

        Intro_Manager intro = Thing("Intro_Manager", new Vector3()).AddComponent<Intro_Manager>();
        intro.scLogo1 = Window("intro_logo_1", new Vector3(0, 0, 5));
        intro.scInfo1 = Window("intro_info_1", new Vector3(0, 0, 5));
        intro.scBtn1 = Window("intro_btn_tap_1", new Vector3(0, -1.5f, 5));
        intro.scInfo2 = Window("intro_info_2", new Vector3(0, 0, 5));
        intro.scBtn2 = Window("intro_btn_tap_2", new Vector3(0, -1.5f, 5));
        // The manager keeps both each window component and its object, so both fields are filled
        // with the same object.
        intro.intro_logo_1 = intro.scLogo1.gameObject;
        intro.intro_info_1 = intro.scInfo1.gameObject;
        intro.intro_btn_tap_1 = intro.scBtn1.gameObject;
        intro.intro_info_2 = intro.scInfo2.gameObject;
        intro.intro_btn_tap_2 = intro.scBtn2.gameObject;
    }

    // Viewpoint 0 faces the title, info, quiz, end and popup windows; the clue signs stand behind
    // it on a circle, each clue's viewpoint part of the way toward its sign.
    static void BuildPlay()
    {
        // Cardboard, CardboardHead and ForwardDirection share the camera object, so recentering
        // and the gaze ray both act on head's transform.
        head = Thing("Camera", new Vector3());
        Cardboard cardboard = head.AddComponent<Cardboard>();
        CardboardHead cardboardHead = head.AddComponent<CardboardHead>();
        ForwardDirection forward = head.AddComponent<ForwardDirection>();
        forward.head = cardboardHead;

        Aim aim = Thing("Aim", new Vector3(0, 0, 5)).AddComponent<Aim>();
        // The aim gets a renderer so it can be drawn and listed by "show".
        aim.gameObject.AddComponent<Renderer>();
        aim.csFwd = forward;

        Game_Manager game = Thing("Game_Manager", new Vector3()).AddComponent<Game_Manager>();
        game.cardboard = cardboard;
        game.head = cardboardHead;
        game.scFwd = forward;
        game.scAim = aim;

        Vector3[] signs = { new Vector3(-8, 0, -3), new Vector3(-5, 0, -7.5f), new Vector3(0, 0, -9),
            new Vector3(5, 0, -7.5f), new Vector3(8, 0, -3), new Vector3(0, -3, -6) };
        // Seven viewpoints: entry 0 stays at the origin, and entries 1 to 6 lie 60% of the way to
        // each sign, so the sign at (-8, 0, -3) gives (-4.8, 0, -1.8).
        game.arrCamPos = new Vector3[7];
        for (int i = 0; i < signs.Length; i++)
            game.arrCamPos[i + 1] = signs[i] * 0.6f;

        game.scCameraManager = Thing("Camera_Manager", new Vector3()).AddComponent<Camera_Manager>();
        game.scCameraManager.cam = head;
        game.scCameraManager.moveSpeed = 5;
        // Needs head and arrCamPos set first, since every path moves head between these
        // viewpoints.
        game.scCameraBezManager = BuildPaths(game.arrCamPos);

        Main_Manager main = game.scMainManager = Thing("Main_Manager", new Vector3()).AddComponent<Main_Manager>();
        main.scGameManager = game;
        main.scAim = aim;
        main.scWnd = Window("ui_main", new Vector3(0, 0, 6));
        main.ui_main = main.scWnd.gameObject;
        UI_Window startWnd = Window("ui_main_btn_start", new Vector3(0, -1.5f, 5));
        // Without a collider the gaze raycast cannot hit the start button.
        startWnd.gameObject.AddComponent<BoxCollider>();
        main.scBtnStart = startWnd.gameObject.AddComponent<Btn_Start>();
        main.scBtnStart.scWnd = startWnd;
        main.ui_main_btn_start = startWnd.gameObject;

        Info_Manager info = game.scInfoManager = Thing("Info_Manager", new Vector3()).AddComponent<Info_Manager>();
        info.scGameManager = game;
        info.scAim = aim;
        info.scWnd = Voiced("ui_info", new Vector3(0, 0, 6));
        info.ui_info = info.scWnd.gameObject;
        info.scBtnConfirm = Confirm("ui_info_btn_confirm", new Vector3(1.5f, -1.5f, 5));
        info.ui_info_btn_confirm = info.scBtnConfirm.gameObject;
        info.infoPlayTime = 30;

        Clue_Manager clues = game.scClueManager = Thing("Clue_Manager", new Vector3()).AddComponent<Clue_Manager>();
        for (int i = 0; i < ClueIds.Length; i++)
        {
            string id = ClueIds[i];
            Vector3 view = game.arrCamPos[i + 1];
            // For clue 1 this is (-3.2, 0, -1.2) normalized, about (-0.94, 0, -0.35). The popup
            // sits 3 along it and 1 up, near (-7.6, 1, -2.9), and its confirm button sits 2 along
            // and 1 down.
            Vector3 toward = (signs[i] - view).normalized;
            GameObject sign = Thing("raycast_sign" + id, signs[i]);
            sign.AddComponent<BoxCollider>();
            Clue clue = sign.AddComponent<Clue>();
            clue.effect = Shape("clue" + id + "_effect", signs[i] + Vector3.up);
            UI_Window popup = Voiced("ui_clue" + id, view + toward * 3 + Vector3.up);
            // Field names are built from the id, such as "clue1_ui" or "clueh_ui", so Clue_Manager
            // must have one for each id and suffix.
            Set(clues, "clue" + id + "_ui", popup.gameObject);
            Set(clues, "clue" + id + "_scWnd", popup);
            Set(clues, "clue" + id + "_obj", sign);
            Set(clues, "clue" + id + "_scEffect", clue);
            Set(clues, "clue" + id + "_scBtn", Confirm("ui_clue" + id + "_btn_confirm", view + toward * 2 - Vector3.up));
        }

        Play_Manager play = game.scPlayManager = Thing("Play_Manager", new Vector3()).AddComponent<Play_Manager>();
        play.scGameManager = game;
        play.scAim = aim;
        play.scClueManager = clues;

        Result_Manager result = game.scResultManager = Thing("Result_Manager", new Vector3()).AddComponent<Result_Manager>();
        result.scGameManager = game;
        result.scAim = aim;
        result.scWnd1 = Voiced("ui_result", new Vector3(0, 0, 6));
        result.ui_result = result.scWnd1.gameObject;
        result.scWnd2_success = Voiced("ui_result_success", new Vector3(0, 0, 6));
        result.scWnd2_fail = Voiced("ui_result_fail", new Vector3(0, 0, 6));
        for (int n = 1; n <= 4; n++)
        {
            // The four answers form a two-by-two grid: 1 at (-1.5, 0.6), 2 at (1.5, 0.6), 3 at
            // (-1.5, -0.6) and 4 at (1.5, -0.6), all at depth 5.5; each border window shares its
            // answer's spot.
            Vector3 at = new Vector3(n % 2 == 1 ? -1.5f : 1.5f, n <= 2 ? 0.6f : -0.6f, 5.5f);
            GameObject zone = Thing("ui_result_select_" + n, at);
            zone.AddComponent<BoxCollider>();
            Btn_Result answer = zone.AddComponent<Btn_Result>();
            answer.scWnd = result.scWnd1;
            answer.scBorderWnd = Window("ui_result_select_" + n + "_border", at);
            // Fills ui_result_select1 to 4 and scBtn1 to 4 by name.
            Set(result, "ui_result_select" + n, zone);
            Set(result, "scBtn" + n, answer);
        }
        result.scBtnConfirm = Confirm("ui_result_btn_confirm", new Vector3(0, -2, 5));
        result.ui_result_btn_confirm = result.scBtnConfirm.gameObject;

        End_Manager end = game.scEndManager = Thing("End_Manager", new Vector3()).AddComponent<End_Manager>();
        end.scGameManager = game;
        end.scAim = aim;
        end.scWnd = Voiced("ui_end", new Vector3(0, 0, 6));
        end.ui_end = end.scWnd.gameObject;
        end.scBtnConfirm = Confirm("ui_end_btn_confirm", new Vector3(0, -1.5f, 5));
        end.ui_end_btn_confirm = end.scBtnConfirm.gameObject;
        end.destTime = 20;

        // The popup stands at 4.5 and its two buttons at 4, nearer than the other windows at 5 and
        // 6.
        game.scPopup1Recom = Window("ui_popup1", new Vector3(0, 0, 4.5f));
        game.popup1_recom = game.scPopup1Recom.gameObject;
        game.scPopup1BtnNext = Window("ui_popup1_btn_next", new Vector3(-1, -1, 4));
        game.popup1_btn_next = game.scPopup1BtnNext.gameObject;
        // The stub raycast treats this MeshCollider as a box, like any other collider.
        game.popup1_btn_next.AddComponent<MeshCollider>();
        game.scPopup1BtnRecom = Window("ui_popup1_btn_recom", new Vector3(1, -1, 4));
        game.popup1_btn_recom = game.scPopup1BtnRecom.gameObject;
        game.popup1_btn_recom.AddComponent<MeshCollider>();
    }

    // The 36 camera paths and their arrows, numbered as CameraBez_Manager.onPlayPath numbers them:
    // from 0 to 1..5, from each of 1..5 to every other viewpoint, and from 6 back to 0.
    static CameraBez_Manager BuildPaths(Vector3[] views)
    {
        CameraBez_Manager paths = Thing("CameraBez_Manager", new Vector3()).AddComponent<CameraBez_Manager>();
        // With seven viewpoints the skip rule below leaves 5 paths from 0, 6 from each of 1 to 5,
        // and 1 from 6, which makes 36. Another number of views would not fit these arrays.
        paths.arrPath = new CameraPathBezierAnimator[36];
        paths.arrArrow = new GameObject[36];
        int idx = 0;
        for (int start = 0; start < views.Length; start++)
            for (int end = 0; end < views.Length; end++)
            {
                // Skips paths from a point to itself, from 0 to 6, and from 6 to anywhere but 0.
                if (start == end || (start == 0 && end == 6) || (start == 6 && end != 0))
                    continue;
                // The middle control point is the midpoint raised by 1, so each path arcs upward,
                // and its arrow sits at the top of the arc.
                Vector3 middle = (views[start] + views[end]) * 0.5f + Vector3.up;
                // idx follows start, then end: 0 to 4 run from 0 to views 1 to 5, 5 to 10 run from
                // 1 to views 0 and 2 to 6, and 35 runs from 6 to 0.
                CameraPathBezierAnimator path = Thing("path" + idx, views[start]).AddComponent<CameraPathBezierAnimator>();
                // Uses the static head, so BuildPlay must set it before calling this.
                path.target = head;
                path.points = new[] { views[start], middle, views[end] };
                // Two seconds, which is 120 frames at the stub's fixed frame time.
                path.duration = 2;
                paths.arrPath[idx] = path;
                paths.arrArrow[idx] = Shape("arrow" + idx, middle);
                idx++;
            }
        return paths;
    }

    static GameObject Thing(string name, Vector3 at)
    {
        // Each new object also joins World.objects, the list that Find, raycasts and "show"
        // search.
        GameObject thing = new GameObject(name);
        thing.transform.position = at;
        return thing;
    }

    static GameObject Shape(string name, Vector3 at)
    {
        GameObject shape = Thing(name, at);
        // A renderer makes the object drawable and visible to "show".
        shape.AddComponent<Renderer>();
        return shape;
    }

    static UI_Window Window(string name, Vector3 at)
    {
        return Shape(name, at).AddComponent<UI_Window>();
    }

    static UI_Window Voiced(string name, Vector3 at)
    {
        UI_Window window = Window(name, at);
        // The audio source lets the window's sound start and stop, and each start and stop is
        // printed.
        window.gameObject.AddComponent<AudioSource>();
        return window;
    }

    static Btn_Confirm Confirm(string name, Vector3 at)
    {
        UI_Window window = Window(name, at);
        // A collider so the gaze can hit the button, and scWnd links the button to the window on
        // its own object.
        window.gameObject.AddComponent<BoxCollider>();
        Btn_Confirm button = window.gameObject.AddComponent<Btn_Confirm>();
        button.scWnd = window;
        return button;
    }

    // Sets a public field by name, as the engine's inspector does for a scene.
    static void Set(object target, string field, object value)
    {
        // GetField returns null for a name the type lacks, which makes this throw
        // NullReferenceException; a value of the wrong type makes SetValue throw
        // ArgumentException.
        target.GetType().GetField(field).SetValue(target, value);
    }
}
