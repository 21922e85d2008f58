// The start: the Unity editor's part. It builds the scenes and plays the keys typed on standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Reflection.BindingFlags;

public static class Program
{
    public static void Main()
    {
        // The position of each entry is its build index: 0 and 2 are both menus built by Menu, and
        // 1 is the level. So buildIndex 1 means "in the level" below.
        SceneManager.scenes = [("Start Screen", Menu), ("Level 1", Level), ("End Screen", Menu)];
        SceneManager.LoadScene(0);
        // Each input line is one command, and the loop runs until standard input ends. Words may
        // come in any order, for example "right fire 30".
        for (string line; (line = Console.ReadLine()) != null;)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Contains("click"))
            {
                // Find sees only active objects, so in the level, where no Button exists, the ?.
                // skips the click. On build index 0 the click starts the game; on the end screen
                // it restarts.
                GameObject.Find("Button")?.SendMessage(SceneManager.GetActiveScene().buildIndex == 0 ? "StartGame" : "PlayAgain");
            }
            // If both directions are typed, right wins. The axis stays set for every frame of this
            // command.
            Input.axes["Horizontal"] = words.Contains("right") ? 1 : words.Contains("left") ? -1 : 0;
            // The last word that starts with a digit gives the frame count, and 1 is used if there
            // is none. For example, "left 10 jump 40" runs 40 frames.
            var frames = words.Where(w => char.IsDigit(w[0])).Select(int.Parse).DefaultIfEmpty(1).Last();
            for (int i = 0; i < frames; i++)
            {
                // Buttons count as pressed on the first frame only, so "jump 30" is one jump
                // followed by 29 frames of falling, not 30 jumps.
                Input.buttonsDown = i > 0 ? [] : [.. words.Where(w => w is "jump" or "fire").Select(w => w == "jump" ? "Jump" : "Fire1")];
                PlayerLoop.Frame();
            }
            var scene = SceneManager.GetActiveScene();
            // Outside the level only the scene name is printed. In the level, each listed object
            // contributes its Text, or its name and position, or "name gone".
            Console.WriteLine(scene.buildIndex != 1 ? scene.name : string.Join(" ", new[] { "Player", "Main Camera", "Bullet", "Zombie", "Platform", "Ammo", "Beers" }.Select(Show)));
        }
    }

    /// <summary>
    /// Objects that carry a Text print only that text. Find returns the first active match, so the
    /// inactive bullet prefab is never shown, but an active clone is.
    /// </summary>
    static string Show(string name) => GameObject.Find(name) is { } o ? o.GetComponent<Text>()?.text ?? $"{name} {o.transform.position}" : name + " gone";

    static void Menu() => new GameObject("Button").AddComponent<start>();

    static GameObject At(string name, float x, float y)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Box(string name, float x, float y, float width = 1, float height = 1, bool isTrigger = false)
    {
        var o = At(name, x, y);
        var c = o.AddComponent<BoxCollider2D>();
        c.size = new Vector2(width, height);
        c.isTrigger = isTrigger;
        return o;
    }

    /// <summary>
    /// The trailing arguments are name/value pairs written into fields by reflection, private ones
    /// included. A field name that the type lacks gives a null FieldInfo and throws.
    /// </summary>
    static T Add<T>(GameObject o, params object[] fields) where T : Component, new()
    {
        var c = o.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            typeof(T).GetField((string)fields[i], Instance | Public | NonPublic).SetValue(c, fields[i + 1]);
        }
        return c;
    }

    static void Level()
    {
        // Layer 6 is the bit 1 << 6 that the movement mask gets below, so only Ground counts for
        // that check.
        Box("Ground", 15, -.5f, 50).layer = 6;
        Box("Trap", -5, .5f).tag = "trap";
        Box("Cherry", 14, .5f, isTrigger: true).tag = "Cherry";
        Box("Cherry", 16, .5f, isTrigger: true).tag = "Cherry";
        Add<nextlevel>(Box("Finish", 35, .5f, isTrigger: true));
        var player = Box("Player", 0, .5f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        var animator = player.AddComponent<Animator>();
        var sound = player.AddComponent<AudioSource>();
        var ak47 = At("AK47", .26f, 0);
        ak47.transform.parent = player.transform;
        // The prefab is switched off, so physics, Update and Find all ignore it. Copies made by
        // Instantiate start active.
        var bulletPrefab = Box("Bullet", 0, 0, .3f, .1f, true);
        bulletPrefab.tag = "bullet";
        bulletPrefab.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        bulletPrefab.AddComponent<bullet>();
        bulletPrefab.SetActive(false);
        Add<movement>(player, "AK47", ak47.transform, "ground", new LayerMask { value = 1 << 6 });
        Add<shooting>(player, "speed", 1000f, "pos", ak47.transform, "bullet", bulletPrefab, "shootSound", sound, "text", Add<Text>(new GameObject("Ammo"), "text", "Ammo: 32"), "animator", animator, "AK47", ak47.AddComponent<SpriteRenderer>());
        Add<collect>(player, "text", Add<Text>(new GameObject("Beers"), "text", "Beers drunk: 0"), "pickup", sound);
        Add<life>(player, "windows", sound);
        Add<camera>(new GameObject("Main Camera"), "player", player.transform);
        var ammoBox = Box("Ammo box", 0, 0);
        ammoBox.tag = "ammo";
        // The ammo box stays inactive and only serves as the template handed to the pool.
        ammoBox.SetActive(false);
        Add<objectPooling>(new GameObject("Pool"), "ammo", ammoBox);
        var enemy = Box("Zombie", 8, .5f);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Animator>();
        Add<zombie>(enemy, "player", player.transform);
        Add<waypointFollow>(Box("Platform", 18, 3, 3, .5f), "waypoints", new[] { At("Waypoint", 18, 3), At("Waypoint", 22, 3) });
    }
}
