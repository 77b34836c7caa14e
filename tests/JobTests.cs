using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs and their rules, through example/'s scene and step.
/// </summary>
public class JobTests
{
    const string Run = "1 0 0 0", Dash = Run + " R";
    readonly StringWriter printed = new StringWriter();
    readonly PlayerControl player;

    public JobTests()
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
}
