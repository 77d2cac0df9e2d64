// Does the engine's part for the scripts in src/: builds each scene's objects in code, wires their
// fields as the scene would, and runs frames of the stand-in engine in stubs/ from typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Ground and Ceiling are the only boxes moved off layer 0, so the masks 1 &lt;&lt; 8 and 1
    /// &lt;&lt; 9 built from these each match exactly one box in Physics.CheckSphere.
    /// </summary>
    const int GroundLayer = 8, CeilingLayer = 9;

    static MainMenu menu;
    static string[] buttons;
    static Player player;
    static Crouch crouch;
    static Transform camera;
    static Text score;
    static Image[] slots;
    static Image fade;

    public static void Main()
    {
        // This makes status numbers print, and typed numbers parse, with a dot on any machine; the
        // tests also parse status values on this thread after Main returns.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Build order is Menu 0, Game 1, Outro 2. Index 0 is loaded and applied at once, so the
        // first status line already reports Menu before any frame runs.
        Engine.Reset(("Menu", () => Buttons("Play", "Quit")), ("Game", Game), ("Outro", Outro));
        Console.WriteLine(Status());
        // The loop stops at the end of input or once Application.Quit clears isPlaying, so
        // commands typed after a Quit are never read.
        for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
    }

    static void Buttons(params string[] names)
    {
        // Only these names pass the click check in Run. Clearing player makes Status print just
        // the scene and time until Game sets it again.
        buttons = names;
        menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        player = null;
    }

    static void Outro()
    {
        Buttons("Menu");
        new GameObject("Scenetimer").AddComponent<Scenetimer>();
    }

    /// <summary>
    /// Builds an axis-aligned box centred on (x, y, z), size wide on x and z. A trigger box only
    /// reports a controller entering it; solid boxes are what CharacterController.Move lands on.
    /// </summary>
    static GameObject Box(string name, float x, float y, float z, float size = 1, float height = 1, bool isTrigger = true)
    {
        var box = new GameObject(name);
        box.transform.position = new Vector3(x, y, z);
        var collider = box.AddComponent<Collider>();
        collider.size = new Vector3(size, height, size);
        collider.isTrigger = isTrigger;
        return box;
    }

    static Transform Child(GameObject parent, string name, float x, float y, float z)
    {
        var child = new GameObject(name).transform;
        child.parent = parent?.transform;
        child.localPosition = new Vector3(x, y, z);
        return child;
    }

    static void Game()
    {
        Buttons("Menu");
        // The ground spans y -1 to 0, so its top is the floor. The ceiling box spans y 1.2 to 2.2
        // over x -14 to -10 and z -8 to -4.
        Box("Ground", 0, -0.5f, 0, 100, 1, false).layer = GroundLayer;
        Box("Ceiling", -12, 1.7f, -6, 4, 1, false).layer = CeilingLayer;
        // With the controller's default height of 2, a body centred at y 1 has its bottom on the
        // floor. Lava and water are given this point as their teleport target.
        var spawn = Child(null, "Spawn", 0, 1, 0);

        var body = new GameObject("Player") { tag = "Player" };
        body.transform.position = spawn.position;
        player = body.AddComponent<Player>();
        player.controller = body.AddComponent<CharacterController>();
        player.groundCheck = Child(body, "GroundCheck", 0, -1, 0);
        player.groundMask = 1 << GroundLayer;
        crouch = body.AddComponent<Crouch>();
        crouch.groundCheck = player.groundCheck;
        crouch.standupCheck = Child(body, "StandupCheck", 0, 1, 0);
        crouch.headMask = 1 << CeilingLayer;
        // Status takes the yaw from the body's rotation and the pitch from this camera's; the body
        // is handed to MouseLook as playerBody.
        camera = Child(body, "Camera", 0, 0.6f, 0);
        camera.gameObject.AddComponent<MouseLook>().playerBody = body.transform;

        var scoreText = new GameObject("Score");
        score = scoreText.AddComponent<Text>();
        scoreText.AddComponent<ScoringSystem>().scoreText = scoreText;
        var black = new GameObject("BlackFade");
        fade = black.AddComponent<Image>();
        fade.color = new Color32(0, 0, 0, 255);
        var fadein = black.AddComponent<Fadein>();
        var slot = Enumerable.Range(1, 4).Select(n => new GameObject("Slot" + n)).ToArray();
        slots = slot.Select(o => o.AddComponent<Image>()).ToArray();
        var inventory = new GameObject("Inventory").AddComponent<Inventory>();
        inventory.slots = slot;
        inventory.isFull = new bool[4];
        var checks = new Component[] { slot[0].AddComponent<CollectedSlot1Check>(), slot[1].AddComponent<CollectedSlot2Check>(),
            slot[2].AddComponent<CollectedSlot3Check>(), slot[3].AddComponent<CollectedSlot4Check>() };
        // The four check types are separate classes with the same field names, so dynamic lets one
        // loop wire them all. Alpha 100 leaves each slot unlit in Status.
        foreach (dynamic check in checks)
        {
            check.bS = player;
            check.image = check.GetComponent<Image>();
            check.image.color = new Color32(255, 255, 255, 100);
        }

        // Each kazoo gets its own AudioSource. The engine's Play prints "sound: " with the
        // object's name, which the tests look for.
        foreach (var (name, z) in new[] { ("Kazoo1", 6), ("Kazoo2", -6) })
        {
            var kazoo = Box(name, 0, 1, z);
            kazoo.AddComponent<CollectKazoos>().collectSound = kazoo.AddComponent<AudioSource>();
        }
        // The boxes sit at the corners (6, 6), (12, 6), (12, -6) and (6, -6), and each carries
        // only a numbered tag and no script.
        foreach (var (n, x, z) in new[] { (1, 6, 6), (2, 12, 6), (3, 12, -6), (4, 6, -6) })
            Box("SuperKazoo" + n, x, 1, z).tag = "SuperKazoo" + n;
        var lava = Box("Lava", -6, 0.5f, 6, 2).AddComponent<LavaTrigger>();
        lava.DieByLavaSound = lava.gameObject.AddComponent<AudioSource>();
        var water = Box("Water", -12, 0.5f, 6, 2).AddComponent<WaterTrigger>();
        water.DrounedSound = water.gameObject.AddComponent<AudioSource>();
        foreach (dynamic pool in new Component[] { lava, water })
        {
            pool.teleportTarget = spawn;
            pool.teleportPlayer = body;
            pool.bS = player;
            pool.fadein = fadein;
        }
        var teleporter = Box("Teleporter", -6, 1, -6).AddComponent<Teleporter>();
        teleporter.teleportTarget = Child(null, "TeleportTarget", 30, 1, 30);
        teleporter.thePlayer = body;
    }

    /// <summary>Runs one typed command and answers with the status line, or says why it cannot.</summary>
    static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A hold needs a number of seconds and only known key names, matched without case;
        // anything else falls through to the usage answer.
        if (words is ["hold", var time, .. var keys] && float.TryParse(time, out float seconds) && keys.All(k => Enum.TryParse<KeyCode>(k, true, out _)))
        {
            Input.held = keys.Select(k => Enum.Parse<KeyCode>(k, true)).ToHashSet();
            // Every held key counts as newly pressed on the first frame only, because down is
            // cleared after each frame, so one hold gives one key press.
            Input.down = new HashSet<KeyCode>(Input.held);
            // The frame count is seconds over the fixed 0.02 s step, rounded, so hold 0.3 runs 15
            // frames; the hold ends early if the game quits.
            for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime) && Application.isPlaying; frame++)
            {
                Engine.Frame();
                Input.down.Clear();
            }
            Input.held.Clear();
        }
        else if (words is ["mouse", var x, var y] && float.TryParse(x, out float dx) && float.TryParse(y, out float dy))
        {
            (Input.mouseX, Input.mouseY) = (dx, dy);
            Engine.Frame();
            Input.mouseX = Input.mouseY = 0;
        }
        else if (words is ["click", var button] && buttons.Contains(button))
        {
            // A click only calls the menu script. Any scene it asks for loads in the frame that
            // follows, since scenes change only in SceneManager.Apply at a frame's end.
            if (button == "Play") menu.PlayGame();
            else if (button == "Menu") menu.LoadMainMenu();
            else menu.Quitgame();
            Engine.Frame();
        }
        else return $"cannot read \"{line}\"; usage: hold SECONDS [KEY ...] | mouse DX DY | click Play|Menu|Quit";
        return Status();
    }

    static string Status()
    {
        var status = $"{UnityEngine.SceneManagement.SceneManager.GetActiveScene().name} t={Time.time:0.00}";
        if (player == null) return status;
        var p = player.transform.position;
        // A slot counts as lit only when all four channels are 255, because only then does the
        // bitwise AND of the bytes equal 255. The wired colour (255, 255, 255, 100) gives 100 and
        // prints '-'.
        var lit = string.Concat(slots.Select((s, i) => (s.color.r & s.color.g & s.color.b & s.color.a) == 255 ? (char)('1' + i) : '-'));
        return status + $" x={p.x:0.00} y={p.y:0.00} z={p.z:0.00} yaw={player.transform.localRotation.eulerAngles.y:0.00}"
            + $" pitch={camera.localRotation.eulerAngles.x:0.00} grounded={player.isGrounded} crouched={crouch.m_Crouch}"
            + $" height={player.controller.height:0.00} alive={player.isAlive} score={score.text} slots={lit}"
            + $" fade={(fade.enabled ? fade.canvasRenderer.GetAlpha().ToString("0.00") : "off")}";
    }
}
