/*
 * Checks the game through Host, rebuilding the scene in the constructor because xUnit makes a new
 * instance for each test. Console output goes to a StringWriter, so the printed sound and GUI
 * calls can be searched. Tests feed Host.Step lines of h, v, mouse x, mouse y and button letters,
 * and then match the summaries it returns. GameObject.all, Input and Console are static, so the
 * tests rely on xUnit running one class's tests one at a time. Time.frameCount is never reset, so
 * step numbers carry over between tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// What the game does and the rules it rests on, through example/'s scene and step.
/// </summary>
public class GameTests
{
    const string Run = "1 0 0 0", Dash = Run + " R";
    readonly StringWriter printed = new StringWriter();
    readonly PlayerControl player;

    public GameTests()
    {
        Console.SetOut(printed);
        player = Host.BuildScene();
    }

    static string Steps(int count, string line)
    {
        for (int i = 1; i < count; i++)
            Host.Step(line);
        return Host.Step(line);
    }

    [Fact]
    public void Start()
    {
        Assert.Equal("$: 0", player.currencyCount.text);
        Assert.Same(GameObject.Find("Hand").transform, GameObject.Find("Gun(Clone)").transform.parent);
        Assert.Equal(2, player.GetComponent<Animator>().GetFloat("Weapon ID"));
    }

    [Fact]
    public void MoveAndAim()
    {
        Vector3 at = player.transform.position;
        // With the camera over x 0 and z 0, this mouse position maps to a point 100 units in +x of
        // the player.
        string line = Host.Step($"1 0 {500 + at.x} {300 + at.z}");
        Assert.Contains("facing (0.16, 0.00, 0.99) velocity (19.36, 0.00, 0.00)", line);
        Assert.EndsWith("Speed 22.00", line);
    }

    [Fact]
    public void DashAndCameraShake()
    {
        Transform camera = Camera.main.transform;
        Vector3 rest = camera.position;
        Assert.Contains("velocity (0.18, 0.00, 0.00) acceleratorTime 1.460", Steps(2, Dash));
        Assert.True(camera.position.y > rest.y + 0.3f);
        Host.Step("0 0 0 0 R"); // No key: speed back to zero
        Assert.Contains("velocity (0.18,", Host.Step(Dash));
        player.acceleration = 1000; // The second step would cross dashPower
        Assert.Contains("velocity (26.40,", Steps(2, Dash));
        // CameraScript's kick shrinks by returnSpeed times deltaTime, 10 × 0.02 = 0.2 a step, so
        // 20 steps undo up to 4 units; CameraShake's jitter is zero once its time runs out.
        Steps(20, "");
        Assert.Equal(0, (camera.position - rest).magnitude, 4);
    }

    [Fact]
    public void DashMeter()
    {
        Steps(10, Dash);
        Assert.Contains("acceleratorTime 1.308", Steps(2, Run)); // None while held
        Steps(50, "");
        // Bounded, so the test ends even if canAcc never turns false.
        for (int i = 0; i < 80 && player.canAcc; i++)
            Host.Step(Dash);
        Assert.Equal(0.004f, player.acceleratorTime, 4);
        Steps(380, "");
        Assert.True(player.canAcc);
    }

    [Fact]
    public void Recoil()
    {
        Vector3 at = player.transform.position;
        // Mouse 400 and 400 from the camera's centre maps to a point 100 units in +z of the
        // player.
        string ahead = $"0 0 {400 + at.x} {400 + at.z} ";
        Assert.Contains("(0.00, 0.00, -25.00)", Host.Step(ahead + "F"));
        Steps(30, ahead + "F");
        Assert.Contains("(0.00, 0.00, -262.50)", Host.Step(ahead));
        Host.Step(ahead + "F"); // A plain press
        Assert.Contains("velocity (0.00, 0.00, 0.00)", Host.Step(ahead));
    }

    [Fact]
    public void SetLocation()
    {
        MazeCell first = GameObject.Find("Cell 0").GetComponent<MazeCell>();
        MazeCell second = GameObject.Find("Cell 1").GetComponent<MazeCell>();
        Vector3 offset = player.transform.position;
        Assert.True(first.playerInside && offset.y == 3 && offset.x >= 0 && offset.x < 4);
        player.SetLocation(second);
        Assert.Equal(offset, player.transform.position - second.transform.position);
        Assert.True(second.playerInside && !first.playerInside);
    }

    [Fact]
    public void Health()
    {
        player.adjustHealth(-4);
        Host.Send("OnGUI");
        // Health 10 fills 500 pixels, so the 6 left gives 300.
        Assert.Contains("width:300.00, height:20.00) Health", printed.ToString());
        Assert.Contains("Label (x:-25.00, y:575.00", printed.ToString());
    }

    [Fact]
    public void Currency()
    {
        // Untagged, so only Coin 1, two units ahead, adds to the count in six Run steps, leaving
        // it at 1.
        GameObject.Find("Coin 2").tag = "Untagged";
        Assert.EndsWith("$: 1 Speed 22.00", Steps(6, Run));
        Assert.Null(GameObject.Find("Coin 1"));
        Assert.Contains("PlayOneShot Pickup 0.5", printed.ToString());
    }

    [Fact]
    public void Polygon()
    {
        Mesh mesh = GameObject.Find("Polygon").GetComponent<MeshFilter>().mesh;
        Assert.Equal("(0.00, 0.00, 0.00) (1.00, 0.00, 0.00) (1.00, -1.00, 0.00) (0.00, -1.00, 0.00)",
            string.Join(" ", mesh.vertices));
        Assert.Equal(new[] { 0, 1, 3, 1, 2, 3 }, mesh.triangles);
        // Triangle 0, 1, 3 has edges (1, 0, 0) and (0, -1, 0) from vertex 0, whose cross product
        // is (0, 0, -1); the second triangle gives the same, so every normal points along -z.
        Assert.Equal(new[] { -1f, -1f, -1f, -1f }, Array.ConvertAll(mesh.normals, normal => normal.z));
    }
}
