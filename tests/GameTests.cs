/*
 * Plays the game through the host as a player would: each test types commands into Program.Main
 * over a redirected console, then checks the printed status lines and other output. Host feeds the
 * commands, keeps the status lines, and slices off the menu and the opening delay; Number and Peak
 * read single values from a status. Positions follow from the fixed 0.02 s frame and the level
 * built in Program.Game, so each walk below is a route between its boxes.
 */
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
    /// <summary>
    /// The jump is one frame with Space newly pressed, then 150 idle frames (three seconds), each
    /// giving a status line for Peak to search.
    /// </summary>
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

    /// <summary>
    /// Takes the highest y of the body's centre minus 1, its height when standing on the floor,
    /// giving how far a jump rose.
    /// </summary>
    public static float Peak(string[] statuses) => statuses.Max(s => Number(s, "y")) - 1;
}

public class GameTests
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
        // The fifteen frames of the delay leave the player at spawn; the next twelve frames of W
        // move 2.88, which is 0.24 a frame.
        Assert.Contains("x=0.00 y=1.00 z=0.00", s[2]);
        Assert.Contains("x=0.00 y=1.00 z=2.88", s[3]);
        Assert.InRange(Host.Peak(s[4..]), 2.7, 3.1);
    }

    [Fact]
    public void MouseTurnsTheBodyTiltsTheCameraAndLocksTheCursor()
    {
        Assert.Contains("yaw=40.00 pitch=-20.00", Host.InGame("mouse 10 5")[1]);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void LeftControlTogglesCrouchingAndSpaceStandsUp()
    {
        var s = Host.InGame("hold 0.1 LeftControl", "hold 0.1 LeftControl", "hold 0.1 LeftControl", "hold 0.1 Space");
        Assert.Contains("grounded=False crouched=True height=1.00", s[1]);
        Assert.Contains("grounded=True crouched=False height=2.00", s[2]);
        Assert.Contains("crouched=True", s[3]);
        Assert.Contains("grounded=True crouched=False height=2.00", s[4]);
    }

    [Fact]
    public void EachKazooPlaysItsSoundAndCountsOnce()
    {
        var s = Host.InGame("hold 0.5 W", "hold 0.5 S", "hold 0.5 W", "hold 1 S");
        Assert.Contains("sound: Kazoo1", Host.Output);
        Assert.Contains("score=KAZOO:1 ", s[1]);
        Assert.Contains("score=KAZOO:1 ", s[3]);
        Assert.Contains("score=KAZOO:2 ", s[4]);
    }

    [Fact]
    public void SuperKazoosLightTheirSlotsAndTheFirstJumpsAboutNine()
    {
        // D 0.5 and W 0.5 reach SuperKazoo1 at (6, 6); then D, S and A visit the other three
        // corners in order.
        var s = Host.InGame(["hold 0.5 D", "hold 0.5 W", .. Host.Jump, "hold 0.5 D", "hold 1 S", "hold 0.5 A"]);
        Assert.Contains("slots=1---", s[2]);
        Assert.InRange(Host.Peak(s[3..^3]), 8.5, 9.5);
        Assert.Equal(["slots=12--", "slots=123-", "slots=1234"], s[^3..].Select(l => Regex.Match(l, "slots=\\S+").Value));
    }

    [Fact]
    public void LavaKillsFadesAndRespawnsTheStoppedPlayer()
    {
        // A then W lead into the lava at (-6, 6). The z left unchanged across "hold 1 W" shows
        // that the dead player cannot move.
        var s = Host.InGame("hold 0.5 A", "hold 0.5 W", "hold 0.3", "hold 1 W", "hold 1", "hold 1");
        Assert.Matches("you died\\s+sound: Lava", Host.Output);
        Assert.Contains("alive=False", s[2]);
        Assert.Equal(Host.Number(s[3], "z"), Host.Number(s[4], "z"));
        Assert.InRange(Host.Number(s[4], "fade"), 0.6, 0.8);
        Assert.Matches("x=0.00 y=1.00 z=0.00 .* alive=True .* fade=1.00", s[5]);
        Assert.EndsWith("fade=off", s[6]);
    }

    [Fact]
    public void WaterKillsAndRespawns()
    {
        var s = Host.InGame("hold 1 A", "hold 0.5 W", "hold 2");
        Assert.Contains("sound: Water", Host.Output);
        Assert.Contains("alive=False", s[2]);
        Assert.Matches("x=0.00 y=1.00 z=0.00 .* alive=True", s[3]);
    }

    [Fact]
    public void TeleporterMovesThePlayerToItsTarget()
    {
        // A and S reach the teleporter at (-6, -6). z may end below 30 because the rest of the S
        // hold keeps moving the player after the teleport.
        var s = Host.InGame("hold 0.5 A", "hold 0.5 S");
        Assert.Contains("x=30.00 y=1.00", s[2]);
        Assert.InRange(Host.Number(s[2], "z"), 28, 30);
    }

    [Fact]
    public void FourthSuperKazooWinsAndTheOutroReturnsToGame()
    {
        var s = Host.InGame("hold 0.5 D", "hold 0.5 S", "hold 1.5", "hold 1", "hold 26", "hold 1");
        // Reaching SuperKazoo4 at (6, -6) first still wins. Outro is first seen after the hold 1
        // that follows hold 1.5, and Game is back after the final hold 1.
        Assert.Equal(["Game", "Game", "Outro", "Outro", "Game"], s[2..].Select(l => l.Split(' ')[0]));
    }
}

public class RuleTests
{
    [Fact]
    public void LavaAndWaterAreHarmlessWithTheSecondAndThirdSuperKazoos()
    {
        // The route takes SuperKazoo2 and 3 at (12, 6) and (12, -6), then walks into lava at (-6,
        // 6) and water at (-12, 6). Hearing no sound at all also rules out a kazoo or death sound.
        var s = Host.InGame("hold 1 D", "hold 0.5 W", "hold 1 S", "hold 0.5 W", "hold 1.5 A", "hold 0.5 W", "hold 0.5 A", "hold 2");
        Assert.All(s, l => Assert.Contains("alive=True", l));
        Assert.DoesNotContain("sound:", Host.Output);
    }

    [Fact]
    public void PitchStopsAtStraightUpAndStraightDown()
    {
        var s = Host.InGame("mouse 0 -100", "mouse 0 100");
        Assert.Contains("pitch=90.00", s[1]);
        Assert.Contains("pitch=-90.00", s[2]);
    }

    [Fact]
    public void UnderTheCeilingTheCrouchedPlayerCannotStandUp()
    {
        // Crouched, A and S bring the player under the ceiling box at (-12, -6), where neither
        // LeftControl nor Space may stand it up.
        var s = Host.InGame("hold 0.1 LeftControl", "hold 1 A", "hold 0.5 S", "hold 0.1 LeftControl", "hold 0.1 Space");
        Assert.Contains("x=-12.00", s[3]);
        Assert.Contains("crouched=True height=1.00", s[4]);
        Assert.Contains("crouched=True height=1.00", s[5]);
    }
}
