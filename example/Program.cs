// The start: builds the three scenes in code, as scene files would, loads scene 0 and plays frames
// on typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Prints the first screen after Boot, then runs each typed line and prints the screen again,
    /// stopping once Engine.quit is set (Application.Quit does so) or ReadLine gives null at the
    /// end of input.
    /// </summary>
    public static void Main()
    {
        Boot();
        Console.WriteLine(Screen());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Do(line);
            Console.WriteLine(Screen());
        }
    }

    public static void Boot()
    {
        // Makes float.Parse in Do and the 0.00 formats in Screen use a dot on any machine, so
        // "wait 0.5" parses and printed screens match the tests' strings.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Clears objects, coroutines and stored PlayerPrefs ints and puts scene and next back to
        // -1, so Boot can start clean again, as each test does.
        Engine.Reset();
        Engine.scenes[0] = Splash;
        Engine.scenes[1] = Menu;
        Engine.scenes[2] = Game;
        // LoadScene only records 0 in Engine.next; the Frame below builds Splash and calls Start
        // on its behaviours, and without it the screen would still read scene -1.
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    // "wait SECONDS" runs frames; any other word is pressed like a button, which takes a frame.
    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // For "wait 0.5" Run plays Math.Round(0.5 / 0.02) = 25 frames.
        if (words[0] == "wait") { Engine.Run(float.Parse(words[1])); return; }
        // DeclaredOnly keeps inherited public methods such as StartCoroutine or GetComponent from
        // being pressed; only methods declared by a script's own class count.
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
        // Picks the first behaviour on an active object, in creation order, whose class has a
        // public instance method of exactly that name; case matters.
        var target = Engine.All<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(words[0], flags) != null);
        if (target == null) { Console.WriteLine("nothing on screen answers " + words[0]); return; }
        // No arguments are passed, so only parameterless methods can be pressed; one with
        // parameters makes Invoke throw.
        target.GetType().GetMethod(words[0], flags).Invoke(target, null);
        Engine.Frame();
    }

    public static string Screen()
    {
        var s = "scene " + Engine.scene;
        foreach (var t in Engine.All<Text>()) s += " | " + t.gameObject.name + ": " + t.text;
        // GameObject.Find skips inactive objects, so this lists which of these four are switched
        // on now.
        var shown = new[] { "Credits", "Egg", "GameOver", "GameOverButtons" }.Where(n => GameObject.Find(n) != null);
        if (shown.Any()) s += " | shown: " + string.Join(" ", shown);
        foreach (var m in Engine.All<FakeMove>()) s += $" | mover x {m.transform.position.x:0.00}";
        var player = GameObject.Find("Player");
        if (player == null) return s;
        var camera = GameObject.Find("Camera").transform.position;
        s += $" | camera {camera.x:0.00} {camera.y:0.00} {camera.z:0.00} | player x {player.transform.position.x:0.00}";
        s += player.GetComponent<Renderer>().enabled ? "" : " hidden";
        // Hazard templates are marked prefab and so count as inactive; only falling copies are
        // listed, in creation order.
        return s + " | hazards y " + string.Join(" ", Engine.All<MovingDown>().Select(h => $"{h.transform.position.y:0.00}"));
    }

    static void Splash()
    {
        Make("Logo").AddComponent<logotime>();
        Make("AdManager").AddComponent<AdManager>();
    }

    static void Menu()
    {
        Make("Menu").AddComponent<KeysTopress>().cred = Make("Credits");
        var mover = Make("MenuMover", -3, 2);
        mover.AddComponent<Rigidbody2D>();
        var fake = mover.AddComponent<FakeMove>();
        Set(fake, "childPosition1", mover);
        Set(fake, "target1", Make("MoverA", -3, 2));
        Set(fake, "childpositionb1", Make("MoverB", 3, 2));
    }

    // Hazards fall in lanes -2 to 2 past the player at y -3; their Score strip follows 2 above.
    static void Game()
    {
        var player = Make("Player", 0, -3);
        player.AddComponent<Rigidbody2D>();
        Box(player, 0.8f, 0.8f, false);
        var move = player.AddComponent<MovingAndMoving>();
        Set(move, "childPosition", player);
        Set(move, "target", Make("EndA", -2.5f, -3));
        Set(move, "childpositionb", Make("EndB", 2.5f, -3));
        move.EdgeHit = Sound("EdgeSound");
        move.aud = Sound("ScoreSound");
        move.obj = Make("Egg");
        var die = player.AddComponent<TouchmeAndDie>();
        die.DeathAud = Sound("DeathSound");
        die.obj = Make("GameOver");
        die.obj.AddComponent<Buttons>();
        die.obj3 = Make("GameOverButtons");
        die.obj2 = player.AddComponent<Renderer>();
        Make("Camera", 0, 0, -10).AddComponent<CompleteCameraController>().player = player;

        var spawner = Make("Spawner", 0, -5);
        Box(spawner, 10, 0.5f, true);
        var spawn = spawner.AddComponent<SpawnAndSpawn>();
        spawn.Evil = Make("SpawnPoint", 0, 6);
        spawn.player = move;
        spawn.Hazard = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            var hazard = spawn.Hazard[i] = Make("Hazard" + i);
            hazard.tag = "Enemy";
            // prefab makes activeInHierarchy false, so the templates never update, collide or show
            // in Find and All; Instantiate does not copy the flag, so its copies are live.
            hazard.prefab = true;
            hazard.AddComponent<Rigidbody2D>();
            hazard.AddComponent<MovingDown>();
            // The offset puts each template's box in a lane: i % 5 - 2 gives -2, -1, 0, 1, 2 for i
            // 0 to 4 and again for 5 to 9.
            Box(hazard, 0.8f, 0.8f, false).offset = new Vector2(i % 5 - 2, 0);
            var strip = Make("ScoreStrip", 0, 2);
            strip.tag = "Score";
            // Parenting makes Instantiate copy the strip with its hazard and keeps it 2 above; the
            // strip has no rigidbody, so Body() finds the hazard's and the strip's trigger
            // messages reach the hazard's scripts too.
            strip.transform.parent = hazard.transform;
            Box(strip, 10, 0.2f, true);
        }
        Box(Make("Bottom", 0, -8), 10, 1, false).gameObject.AddComponent<destroy>();

        var score = Make("ScoreText");
        score.AddComponent<Text>().text = "0";
        score.AddComponent<ScoreCount>().obj = move;
        var high = Make("HighscoreText").AddComponent<ForwardBack>();
        high.highscore = high.gameObject.AddComponent<Text>();
        high.obj = move;
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static BoxCollider2D Box(GameObject o, float width, float height, bool trigger)
    {
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static AudioSource Sound(string name) => Make(name).AddComponent<AudioSource>();

    // The engine's loader sets [SerializeField] private fields; so does this.
    static void Set(object script, string field, GameObject value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value.transform);
}
