/*
 * Checks of the Intro scene: the logo video and its sound start at 1.00 s, the fade image is
 * nearly clear by frame 160, IntroFT's image turns black once the video is done, and Menu loads at
 * 3.52 s; holding Y or U drives the fade by hand.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroTests
{
    [Fact]
    public void LogoPlaysThenTurnsBlackThenMenuLoads()
    {
        string shown = Play.Scene("Intro", "160");
        Assert.Contains("1.00 video play Logo", shown);
        Assert.Contains("1.00 sound play Logo", shown);
        Assert.True(Play.Get<Image>("FadeImage").color.a < 0.2f);
        Assert.True(Play.Get<VideoPlayer>("IntroFT").terminado);
        Assert.Equal(Color.black.ToString(), Play.Get<RawImage>("IntroFT").color.ToString());

        shown = Play.Scene("Intro", "200");
        Assert.Contains("3.52 scene Menu", shown);
    }

    [Fact]
    public void TheVideoEndsItsDurationAfterItPlays()
    {
        Play.Scene("Intro", "1");
        // Once introFT is activated by hand, terminado must still be false 140 frames later and
        // true 10 frames after that.
        Play.Get<IntroLogoStart>("IntroLogoStart").introFT.SetActive(true);
        Play.Frames(140);
        Assert.False(Play.Get<VideoPlayer>("IntroFT").terminado);
        Play.Frames(10);
        Assert.True(Play.Get<VideoPlayer>("IntroFT").terminado);
    }

    [Fact]
    public void KeysFadeByHand()
    {
        Play.Scene("Intro", "60\n80 Y");
        Assert.Equal(1f, Play.Get<Image>("FadeImage").color.a);
        Play.Scene("Intro", "60\n80 Y\n25 U");
        Assert.InRange(Play.Get<Image>("FadeImage").color.a, 0.6f, 0.7f);
    }
}
