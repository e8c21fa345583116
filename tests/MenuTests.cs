/*
 * Checks of the Menu, Controles and Creditos scenes, each run through Play with a frame script and
 * judged by the printed scene loads, sounds, texts and quit, and by the objects left. They cover
 * keyboard and mouse selection, the opening fade, music that carries into Controles, the phrase
 * box, the title's bob, the pickups panel and the credits roll.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static float Alpha(string entry)
    {
        return Play.Get<Renderer>(entry).material.color.a;
    }

    [Fact]
    public void KeysMoveTheWrappingSelectionAndOpenIt()
    {
        // From Play, S and DownArrow select Credits, the third entry: it is at alpha 1, the others
        // at 0.5, and the cursor is at y -1. UpArrow from Play wraps round to Quit, so W then
        // reaches Credits.
        Play.Scene("Menu", "1\n1 S\n1 DownArrow");
        Assert.Equal(new[] { 0.5f, 0.5f, 1f, 0.5f }, new[] { "Play", "Controls", "Credits", "Quit" }.Select(Alpha));
        Assert.Equal(-1f, GameObject.Find("Cursor").transform.position.y);

        Assert.Contains("scene Controles", Play.Scene("Menu", "1\n1 S\n1 Return\n1"));
        Assert.Contains("scene Creditos", Play.Scene("Menu", "1\n1 UpArrow\n1 W\n1 KeypadEnter\n1"));
        Assert.Contains("scene Game", Play.Scene("Menu", "1\n1 W\n1 S\n1 Space\n1"));
        Assert.EndsWith("quit\n", Play.Scene("Menu", "1\n1 W\n1 Return\n5").Replace("\r", ""));
    }

    [Fact]
    public void HoverSelectsAndAClickOpens()
    {
        // A word starting with @ names the entry under the mouse; Pos counts from 0, so 2 is
        // Credits.
        Play.Scene("Menu", "1\n1 @Credits");
        Assert.Equal(2, Play.Get<MenuManager>("MenuManager").Pos);
        Assert.Contains("scene Creditos", Play.Scene("Menu", "1\n1 Mouse0 @Credits\n1"));
    }

    [Fact]
    public void FadeLiftsHalfASecondIn()
    {
        // Frame 25 is at 0.48 s and the screen is still fully black; at frame 100, 1.98 s, alpha
        // is near 0.4.
        Play.Scene("Menu", "25");
        Assert.Equal(1f, Play.Get<Image>("FadeImage").color.a);
        Play.Scene("Menu", "100");
        Assert.InRange(Play.Get<Image>("FadeImage").color.a, 0.35f, 0.45f);
    }

    [Fact]
    public void MusicPlaysOnThroughControlesAndStopsElsewhere()
    {
        // The script is S and Return to Controles, Escape back, then Return to Game. MusicaMenu
        // starts once, plays on through Controles and stops only as Game loads, and the Jukebox
        // object is gone.
        string shown = Play.Scene("Menu", "5\n1 S\n1 Return\n5\n1 Escape\n5\n1 Return\n1");
        Assert.Single(Regex.Matches(shown, "sound play MusicaMenu"));
        Assert.Contains("0.36 scene Game\n0.36 sound stop MusicaMenu\n", shown.Replace("\r", ""));
        Assert.Null(GameObject.Find("Jukebox"));
    }

    [Fact]
    public void PhraseIsARandomLineThatClicksStepThrough()
    {
        // Read in order, the first phrase is a line of the file; a left click changes it and a
        // right click brings it back. Then one left click per line passes through every line once
        // and returns to that phrase.
        string[] lines = System.IO.File.ReadAllText(System.AppContext.BaseDirectory + "Resources/Frases.txt").Split('\n');
        string clicks = string.Concat(Enumerable.Repeat("1 Mouse0 @Frase\n", lines.Length));
        string[] shown = Regex.Matches(Play.Scene("Menu", "1\n1 Mouse0 @Frase\n1 Mouse1 @Frase\n" + clicks), "text Frase: (.*)")
            .Select(m => m.Groups[1].Value.TrimEnd('\r')).ToArray();
        Assert.Contains(shown[0], lines);
        Assert.NotEqual(shown[0], shown[1]);
        Assert.Equal(shown[0], shown[2]);
        Assert.Equal(shown[2], shown.Last());
        Assert.Equal(lines.Length, shown.Skip(2).Take(lines.Length).Distinct().Count());
    }

    [Fact]
    public void TitleBobsAroundWhereItStarted()
    {
        Play.Scene("Menu", "50");
        Assert.Equal(3.48f, GameObject.Find("Titulo").transform.position.y, 3);
        Play.Scene("Menu", "100");
        Assert.Equal(3f, GameObject.Find("Titulo").transform.position.y, 3);
    }

    [Fact]
    public void ControlesTogglesThePickupsAndEscapeGoesBack()
    {
        Play.Scene("Controles", "1 Return");
        Assert.True(GameObject.Find("Powerups").activeSelf);
        Play.Scene("Controles", "1 Return\n1 KeypadEnter");
        Assert.Null(GameObject.Find("Powerups"));
        Assert.Contains("scene Menu", Play.Scene("Controles", "1 Escape\n1"));
    }

    [Fact]
    public void CreditsRiseStopAndGoBack()
    {
        // Camara stops at y 8 by frame 450. With no key, Menu loads at 10.00 s, on frame 501 and
        // not by frame 499; Escape loads it on the next frame, and Return loads it on the same
        // frame.
        Play.Scene("Creditos", "450");
        Assert.Equal(8f, GameObject.Find("Camara").transform.position.y, 1);
        Assert.DoesNotContain("scene Menu", Play.Scene("Creditos", "499"));
        Assert.Contains("10.00 scene Menu", Play.Scene("Creditos", "500\n1"));
        Assert.Contains("0.02 scene Menu", Play.Scene("Creditos", "1\n1 Escape"));
        Assert.Contains("0.00 scene Menu", Play.Scene("Creditos", "1 Return"));
    }
}
