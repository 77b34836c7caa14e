/*
 * Builds a small scene in code, using the static GameObject.all list as the only registry that
 * Find and Send search. Main prints the polygon mesh as it stands after Awake and Start. It then
 * turns each input line into one frame through Step until input ends, and finally sends OnGUI
 * once. Step fills Input, sends FixedUpdate, simulates physics, then sends Update and LateUpdate,
 * so each frame is one fixed step. The tests call BuildScene once per test.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part: builds the scene a scene file would hold, and steps it on standard input.
/// </summary>
public static class Host
{
    public static void Main()
    {
        BuildScene();
        Mesh mesh = GameObject.Find("Polygon").GetComponent<MeshFilter>().mesh;
        Console.WriteLine($"Polygon vertices {string.Join(" ", mesh.vertices)} triangles " +
            $"{string.Join(" ", mesh.triangles)} normals {string.Join(" ", mesh.normals)}");
        // ReadLine gives null at end of input, which ends the loop; each line prints one step's
        // summary.
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Step(line));
        Send("OnGUI");
    }

    public static PlayerControl BuildScene()
    {
        // GameObject.all is static and survives between calls; without clearing it, Find would
        // return the earlier scene's objects, since List.Find takes the first match.
        GameObject.all.Clear();
        // Clears the axes, mouse and held buttons left over from an earlier scene.
        Input.SetFrame(0, 0, Vector3.zero);
        GameObject camera = Add<Camera>("Main Camera", new Vector3(0, 20, 0)).gameObject;
        camera.AddComponent<CameraShake>();
        camera.AddComponent<CameraScript>();
        Add<Text>("CurrencyCount");
        Add<Maze>("Maze").size = new IntVector2 { x = 4, z = 4 };
        MazeCell first = Add<MazeCell>("Cell 0");
        Add<MazeCell>("Cell 1", new Vector3(4, 0, 0));
        GunManager gun = Add<GunManager>("Gun");
        gun.gunID = 2;
        Add<MeshFilter>("Polygon", new Vector3(2, 1, 0)).gameObject.AddComponent<PolygonGenerator>();

        GameObject body = Add<Rigidbody>("Player").gameObject;
        body.AddComponent<CharacterController>();
        body.AddComponent<Animator>();
        body.AddComponent<AudioSource>();
        PlayerControl player = body.AddComponent<PlayerControl>();
        // GetField gives null for a name PlayerControl lacks, so renaming one of these fields
        // there makes SetValue throw a NullReferenceException here.
        Set(player, "gunList", new[] { gun });
        Set(player, "handHold", new GameObject("Hand").transform);
        Set(player, "aimTexture", new Texture { name = "Aim", width = 50, height = 50 });
        Set(player, "healthTexture", new Texture { name = "Health" });
        player.pickup = new AudioClip { name = "Pickup" };
        player.dashPower = 30;
        player.acceleratorTime = player.originAccTime;

        // Send works on a snapshot, so an object made during Awake gets Start but not Awake; the
        // coins below are made after both and get neither.
        Send("Awake");
        Send("Start");
        player.SetLocation(first);
        for (int i = 1; i <= 3; i++)
        {
            // Coins sit 2, 3 and 4 units in +x of where SetLocation put the player, and the
            // Collider lets Physics.Simulate find them.
            Currency coin = Add<Currency>("Coin " + i, body.transform.position + new Vector3(i + 1, 0, 0));
            coin._CurrenValue = i;
            coin.gameObject.tag = "Currency";
            coin.gameObject.AddComponent<Collider>();
        }
        return player;
    }

    // A fixed step on "h v mouseX mouseY [buttons]", buttons F for Fire1 and R for the right mouse button.
    public static string Step(string line)
    {
        // Example: "1 0 0 0 R" gives h 1, v 0, mouse (0, 0, 0) and Mouse1 held; a missing number
        // reads as 0, and an F or R anywhere in the line counts.
        string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Value(int i) => parts.Length > i ? float.Parse(parts[i]) : 0;
        Input.SetFrame(Value(0), Value(1), new Vector3(Value(2), Value(3), 0),
            line.Contains('F') ? "Fire1" : "", line.Contains('R') ? "Mouse1" : "");
        Time.frameCount++;
        Send("FixedUpdate");
        Physics.Simulate(Time.fixedDeltaTime);
        Send("Update");
        Send("LateUpdate");
        PlayerControl player = GameObject.Find("Player").GetComponent<PlayerControl>();
        return $"step {Time.frameCount}: position {player.transform.position} facing {player.transform.forward} " +
            $"velocity {player.GetComponent<Rigidbody>().velocity} acceleratorTime {player.acceleratorTime:0.000} " +
            $"{player.currencyCount.text} Speed {player.GetComponent<Animator>().GetFloat("Speed"):0.00}";
    }

    public static void Send(string message)
    {
        foreach (GameObject o in GameObject.all.ToArray())
            o.SendMessage(message);
    }

    static T Add<T>(string name, Vector3 position = default) where T : Component, new()
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        return o.AddComponent<T>();
    }

    // Sets a private serialized field, as Unity's serializer does.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
