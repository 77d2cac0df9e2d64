using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
    public static string Output;
    public static string[] Jump = ["hold 0.02 Space", .. Enumerable.Repeat("hold 0.02", 150)];

    public static string[] Play(params string[] commands)
    {
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Main();
        Output = output.ToString();
        return Output.Split('\n').Where(l => Regex.IsMatch(l, @"^\w+ t=")).ToArray();
    }

    /// <summary>The status lines from the end of the scripts' 0.3 s input delay in Game, then one a command.</summary>
    public static string[] InGame(params string[] commands) => Play(["click Play", "hold 0.3", .. commands])[2..];

    public static float Number(string status, string key) => float.Parse(Regex.Match(status, $" {key}=(\\S+)").Groups[1].Value);

    public static float Peak(string[] statuses) => statuses.Max(s => Number(s, "y")) - 1;
}

public class Jobs
{
    [Fact]
    public void PlayLoadsGameMenuLoadsMenuAndQuitEndsTheGame()
    {
        var scenes = Host.Play("click Play", "click Menu", "click Quit", "click Play").Select(s => s.Split(' ')[0]);
        Assert.Equal(["Menu", "Game", "Menu", "Menu"], scenes);
    }

    [Fact]
    public void HoldingWWalksForwardAfterTheDelayAndSpaceJumpsAboutThreeUnits()
    {
        var s = Host.Play(["click Play", "hold 0.3 W", "hold 0.24 W", .. Host.Jump]);
        Assert.Contains("x=0.00 y=1.00 z=0.00", s[2]);
        Assert.Contains("x=0.00 y=1.00 z=2.88", s[3]);
        Assert.InRange(Host.Peak(s[4..]), 2.7, 3.1);
    }
}
