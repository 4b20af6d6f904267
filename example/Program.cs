// The host's part, as Unity would do it: builds the scenes of the build settings and feeds typed keys.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Loads the menu scene, then reads standard input line by line and plays each space-separated word
// as one input, printing one state line per word. Game.Load registers the three build scenes with
// the scene manager, queues one of them and runs a frame so that the queued load actually happens.
// Game.Play sets the input for a single frame, clears it, and runs frames until about half a
// second of simulated time has passed. It then reports the scene, the player's cell, the counter
// text, the active trail roots and whether the finish collider is enabled. Menu and Level are the
// builders the scene manager calls, and the engine wakes the objects they create.
Game.Load("Menu");
// A null from ReadLine ends the loop at end of input, and repeated spaces give no empty words.
for (string line; (line = Console.ReadLine()) != null;)
    foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) Console.WriteLine(Game.Play(word));

public static class Game
{
    /// <summary>
    /// Level uses this as the wall's layer and turns it into the player's mask 1 &lt;&lt; 8 = 256,
    /// so a mask test against that value matches the wall.
    /// </summary>
    public const int StopsMovement = 8;

    // Sets the build settings (Menu, Level_0 and Level_1) and loads one of them.
    public static void Load(string scene)
    {
        // Each test calls Load again, so clearing first avoids duplicate names; the scene lookup
        // uses Single, which throws on a duplicate.
        SceneManager.scenesInBuild.Clear();
        SceneManager.scenesInBuild.Add(("Menu", Menu));
        // Level_0 gets two trail roots and Level_1 three, which is why the counter starts at X2 in
        // Level_0.
        SceneManager.scenesInBuild.Add(("Level_0", () => Level(2)));
        SceneManager.scenesInBuild.Add(("Level_1", () => Level(3)));
        SceneManager.LoadScene(scene);
        // LoadScene only records the name; this frame performs the load, creates the objects,
        // sends Awake, and then runs Start and Update.
        Engine.Frame();
    }

    // Holds an arrow's axis or presses K for a frame, then runs frames until the game has settled.
    public static string Play(string word)
    {
        // Any other word, including k, leaves both axes at zero; only k sets a pressed key, and
        // Engine.Frame clears it after one frame.
        Input.horizontal = word == "right" ? 1f : word == "left" ? -1f : 0f;
        Input.vertical = word == "up" ? 1f : word == "down" ? -1f : 0f;
        Input.pressed = word == "k" ? KeyCode.K : KeyCode.None;
        Engine.Frame();
        // Only the first frame sees the axes; the frames below run with no input held.
        Input.horizontal = Input.vertical = 0f;
        // This starts at 0.02 and adds 0.02 while t is below 0.5, so about 24 more frames run;
        // float rounding can shift the count by one.
        for (float t = Time.deltaTime; t < 0.5f; t += Time.deltaTime) Engine.Frame();

        string state = word + ": " + SceneManager.GetActiveScene().name;
        // The menu has no player, so there the state is only the word and the scene name.
        var player = UnityEngine.Object.FindObjectOfType<Player_Main_Controller>();
        if (player == null) return state;
        // Trail roots whose objects are inactive are left out, so only planted roots are listed.
        var roots = player.pRTrail.roots.Where(r => r.gameObject.activeInHierarchy).Select(r => Cell(r.position));
        // Each level builds an object tagged Finish, so in a level this lookup finds it.
        bool finish = GameObject.FindGameObjectWithTag("Finish").GetComponent<Collider2D>().enabled;
        return $"{state}, player {Cell(player.transform.position)}, {player.GetComponentInChildren<Text>().text}, "
            + $"roots [{string.Join(" ", roots)}], finish {(finish ? "on" : "off")}";
    }

    static string Cell(Vector3 p) => $"({p.x}, {p.y})";

    static void Menu()
    {
        new GameObject("Menu").AddComponent<NextSceneIs>();
        new GameObject("Music").AddComponent<DoNotDestroy>();
    }

    /// <summary>
    /// Everything is placed relative to the player, who starts at the origin; rootCount is the
    /// number of Trail Root children the trail gets.
    /// </summary>
    static void Level(int rootCount)
    {
        var manager = new GameObject("GameManager");
        manager.AddComponent<GameManager>();
        manager.AddComponent<Finish_Controller>();
        manager.AddComponent<NextSceneIs>();

        var player = new GameObject("Player", "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<Player_Main_Controller>();
        var set = player.AddComponent<Player_Set_Components>();
        set.MoveSpeed = 5f;
        set.StopsMovement = 1 << StopsMovement;
        player.AddComponent<Player_Inputs>();
        player.AddComponent<Player_Collision_Controller>();
        player.AddComponent<Player_Anim_Controller>();
        player.AddComponent<Player_Walk_Controller>();
        var trail = player.AddComponent<Root_Trail_Controller>();
        Child(player, "Move Point");
        Child(player, "Last Point");
        var sprite = Child(player, "Sprite");
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<Animator>();
        Child(player, "Roots Text").AddComponent<Text>();

        var rootTrail = new GameObject("Root Trail");
        for (int i = 0; i < rootCount; i++) Child(rootTrail, "Trail Root");
        // rootTrail is a non-public field, so reflection sets it; GetField gives null for a
        // missing name, and SetValue would then throw NullReferenceException.
        typeof(Root_Trail_Controller).GetField("rootTrail", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(trail, rootTrail.transform);

        // Placed one cell above the start on layer 8, so the test of an up step from the origin
        // finds it blocked.
        var wall = new GameObject("Wall", "Untagged", StopsMovement);
        wall.transform.position = new Vector3(0f, 1f, 0f);
        wall.AddComponent<Collider2D>();
        // The finish is four cells to the right; as a trigger, contacts with it send
        // OnTriggerEnter2D rather than collision messages.
        var finish = new GameObject("Finish", "Finish");
        finish.transform.position = new Vector3(4f, 0f, 0f);
        finish.AddComponent<Collider2D>().isTrigger = true;

        // The root sits one cell below the start; its centre is exactly 1 from the player's, so
        // the two touch only after the player steps down.
        var root = new GameObject("Root");
        root.transform.position = new Vector3(0f, -1f, 0f);
        root.AddComponent<Collider2D>();
        root.AddComponent<Root_Main_Controller>();
        root.AddComponent<Root_Set_Components>();
        root.AddComponent<Root_Collision_Controller>();
        root.AddComponent<Root_Check_Controller>();
        root.AddComponent<Root_Anim_Controller>();
        Child(root, "Root Piece");
        Child(root, "Root Piece");
        root.AddComponent<SpriteRenderer>().size = new Vector2(1f, 1f);
    }

    /// <summary>
    /// The parent's world position is copied before parenting, and setting parent keeps the world
    /// position, so each child starts at local offset zero.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.position = parent.transform.position;
        child.transform.parent = parent.transform;
        return child;
    }
}
