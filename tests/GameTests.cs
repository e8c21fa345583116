/*
 * Checks of the Game scene that play it through Play with a frame script, where each line gives a
 * frame count and the keys held, then read the printed events and the objects left, often stepping
 * on with Play.Frames. Started skips the countdown, and Bufo drops a pickup on a player so that
 * the next frame takes it. Hit tells, per pickup, whether its effect shows on a player. The
 * printed times put frames 0.02 s apart, the first at 0.00.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// The match is on from 3.70 s.
    /// </summary>
    const string Started = "190\n";

    static PlayerController Player(int n)
    {
        return Play.Get<PlayerController>("Player" + n);
    }

    static Transform[] Children(string name)
    {
        Transform parent = GameObject.Find(name).transform;
        return Enumerable.Range(0, parent.childCount).Select(parent.GetChild).ToArray();
    }

    /// <summary>
    /// Clones the RandomBufos prefab of that name onto the taker's position, so the next frame
    /// counts it as taken; First throws when no prefab has the name.
    /// </summary>
    static GameObject Bufo(string name, int taker)
    {
        GameObject bufo = Object.Instantiate(RandomBufos.instance.bufos.First(b => b.name == name));
        bufo.transform.position = GameObject.Find("Player" + taker).transform.position;
        return bufo;
    }

    [Fact]
    public void CountdownThenTheMatchStarts()
    {
        // Frame 185 is at 3.68 s and frame 186 at 3.70 s, so these two runs fall on either side of
        // the start.
        Assert.Contains("0.00 sound play CuentaAtras", Play.Scene("Game", "185"));
        Assert.False(Player(1).enabled);
        Assert.NotNull(GameObject.Find("CuentaAtras"));

        string shown = Play.Scene("Game", "186");
        Assert.Contains("3.70 sound play MusicaPartida", shown);
        Assert.True(Player(1).enabled && Player(2).enabled);
        Assert.True(Play.Get<ScrollVertical>("Scroll1").enabled && Play.Get<SpawnPlataformas>("Scroll2").enabled);
        Assert.Null(GameObject.Find("CuentaAtras"));
    }

    [Fact]
    public void PlatformsAppearAndRiseEverFasterOverALoopingBackground()
    {
        // 400 frames end at 7.98 s, about 4.3 s into the match.
        Play.Scene("Game", "400");
        Transform[] spawned = Children("Scroll2").Where(t => t.name == "Plataforma(Clone)").ToArray();
        Assert.Equal(2, spawned.Length);
        // Rows are compared by their first child: there are two rows about 3 units apart, rising
        // at the match speed of Player2's side.
        Assert.InRange(spawned[0].GetChild(0).position.y - spawned[1].GetChild(0).position.y, 2.8f, 3.2f);
        GameManager manager = Play.Get<GameManager>("GameManager");
        Assert.Equal(1.08f, manager.velocidadPartidaP2, 3);
        Assert.Equal(manager.velocidadPartidaP2, spawned[0].GetChild(0).GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.InRange(GameObject.Find("Fondo1").transform.position.y, -5.37f, -4.37f);
    }

    [Fact]
    public void PlayersWalkAndDigTheTilesUnderThem()
    {
        // 50 frames, or 1 s, holding D for Player1 and LeftArrow for Player2 move each 1 unit from
        // x -5 and 5, and Player1's scale.x of -1 shows him flipped.
        Play.Scene("Game", Started + "50 D LeftArrow");
        Assert.Equal(-4f, GameObject.Find("Player1").transform.position.x, 1);
        Assert.Equal(4f, GameObject.Find("Player2").transform.position.x, 1);
        Assert.Equal(-1f, GameObject.Find("Player1").transform.localScale.x);

        // Three single-frame Space presses must print only Excava and then NoExcava, so one press
        // makes no sound; Contador2 is never printed, and Player1 ends below y -0.5.
        string shown = Play.Scene("Game", Started + "1 Space\n10\n1 Space\n30\n1 Space\n1");
        string[] sounds = Regex.Matches(shown, "sound play (No)?Excava").Select(m => m.Value).ToArray();
        Assert.Equal(new[] { "sound play Excava", "sound play NoExcava" }, sounds);
        Assert.Contains("text Contador1: 2", shown);
        Assert.DoesNotContain("Contador2", shown);
        Assert.NotNull(GameObject.Find("Particulas(Clone)"));
        Assert.True(GameObject.Find("Player1").transform.position.y < -0.5f);
    }

    [Fact]
    public void AdrenalinaSpeedsUpTheTakerForItsDuration()
    {
        Play.Scene("Game", Started);
        // Adrenalina sets velocidad to 2, so 50 frames of D carry Player1 from -5 to -3; 151
        // frames after it is taken, the speed is back to 1 and the pickup is gone.
        GameObject adrenalina = Bufo("Adrenalina", 1);
        Assert.Contains("sound play Powerup", Play.Frames(1));
        Assert.Equal(2f, Player(1).velocidad);
        Play.Frames(50, KeyCode.D);
        Assert.Equal(-3f, GameObject.Find("Player1").transform.position.x, 1);
        Play.Frames(100);
        Assert.Equal(1f, Player(1).velocidad);
        Assert.True(adrenalina == null);
    }

    /// <summary>
    /// Bola shows as velocidad 0.5, Taser as velocidad 0 with the renderer's blue at 0.2, and
    /// Alarma as that side's match speed over 1.1; any other name, here Bombilla, shows as
    /// FlashP{n}'s light above intensity 5.
    /// </summary>
    static bool Hit(string bufo, int n)
    {
        GameManager manager = Play.Get<GameManager>("GameManager");
        switch (bufo)
        {
            case "Bola":
                return Player(n).velocidad == 0.5f;
            case "Taser":
                return Player(n).velocidad == 0f && Play.Get<Renderer>("Player" + n).material.color.b == 0.2f;
            case "Alarma":
                return (n == 1 ? manager.velocidadPartidaP1 : manager.velocidadPartidaP2) > 1.1f;
            default:
                return Play.Get<Light>("FlashP" + n).intensity > 5f;
        }
    }

    [Theory]
    [InlineData("Bola", 1)]
    [InlineData("Bola", 2)]
    [InlineData("Taser", 1)]
    [InlineData("Taser", 2)]
    [InlineData("Alarma", 1)]
    [InlineData("Alarma", 2)]
    [InlineData("Bombilla", 1)]
    [InlineData("Bombilla", 2)]
    public void PickupsThatHurtHitTheRival(string bufo, int taker)
    {
        // 3 - taker is the rival. Within one frame the effect must land on him and not on the
        // taker, and the pickup must be destroyed.
        Play.Scene("Game", Started);
        GameObject taken = Bufo(bufo, taker);
        Play.Frames(1);
        Assert.True(Hit(bufo, 3 - taker));
        Assert.False(Hit(bufo, taker));
        Assert.True(taken == null);
    }

    [Fact]
    public void AStunnedPlayerNeitherWalksNorTurnsUntilTheStunEnds()
    {
        Play.Scene("Game", Started);
        // Player1's Taser stuns Player2, so 25 frames of RightArrow leave him at x 5 with scale.x
        // 1. Colours are compared through ToString, so only to two decimals.
        Bufo("Taser", 1);
        Play.Frames(25, KeyCode.RightArrow);
        Assert.Equal(5f, GameObject.Find("Player2").transform.position.x);
        Assert.Equal(1f, GameObject.Find("Player2").transform.localScale.x);
        Play.Frames(75);
        Assert.Equal(1f, Player(2).velocidad);
        Assert.Equal(Color.white.ToString(), Play.Get<Renderer>("Player2").material.color.ToString());
    }

    [Fact]
    public void AStunOverlappingAnotherEffectEndsWithTheSpeedFromBefore()
    {
        Play.Scene("Game", Started);
        // The second stun starts while velocidad is already 0, yet it must end on 1, the speed
        // before either stun.
        Bufo("Taser", 1);
        Play.Frames(25);
        Bufo("Taser", 1);
        Play.Frames(60);
        Assert.Equal(0f, Player(2).velocidad);
        Play.Frames(40);
        Assert.Equal(1f, Player(2).velocidad);

        Play.Scene("Game", Started);
        // A Taser taken 100 frames after Adrenalina must also end on the base speed of 1.
        Bufo("Adrenalina", 2);
        Play.Frames(100);
        Bufo("Taser", 1);
        Play.Frames(100);
        Assert.Equal(1f, Player(2).velocidad);
    }

    [Fact]
    public void SlowsBelowZeroStopThePlayerRatherThanTurnHim()
    {
        Play.Scene("Game", Started);
        // Three Bola slows are taken by Player2, each on its own frame, so they hit Player1; the
        // asserted x of -5 means the slowed speed moves him neither way.
        for (int i = 0; i < 3; i++)
        {
            Bufo("Bola", 2);
            Play.Frames(1);
        }
        Play.Frames(50, KeyCode.D);
        Assert.Equal(-5f, GameObject.Find("Player1").transform.position.x, 2);
    }

    [Fact]
    public void DetonadorBlowsUpTheNextPlatformRow()
    {
        Play.Scene("Game", Started);
        Transform scroll = GameObject.Find("Scroll1").transform;
        GameObject detonador = Bufo("Detonador", 1);
        // The detonator and a fresh random row placed at the scroll's position share Scroll1;
        // within one frame the row must lose every Cavable tile.
        detonador.transform.SetParent(scroll);
        GameObject row = Object.Instantiate(RandomPlataformas.instance.GetRandomPlataforma());
        row.transform.position = scroll.position;
        row.transform.SetParent(scroll);
        Assert.Contains("sound play Explosion", Play.Frames(1));
        Assert.DoesNotContain(Enumerable.Range(0, row.transform.childCount), i => row.transform.GetChild(i).CompareTag("Cavable"));
        Assert.True(detonador == null);
    }

    [Fact]
    public void WalkingOffAnEdgeComesBackInsideTheOther()
    {
        // 185 frames, or 3.7 s, of Player1 walking right and Player2 walking left; each must end
        // on the side opposite to where he walked.
        Play.Scene("Game", Started + "185 D LeftArrow");
        Assert.InRange(GameObject.Find("Player1").transform.position.x, -8.5f, -8f);
        Assert.InRange(GameObject.Find("Player2").transform.position.x, 8f, 8.5f);
    }

    [Theory]
    [InlineData("", "Pierde1 Pierde2")]
    [InlineData("1 RightShift", "Gana2 Pierde1 Frase2")]
    [InlineData("1 Space", "Gana1 Pierde2 Frase1")]
    public void TheLastPlayerLeftWinsAndBothOutIsADraw(string dig, string panels)
    {
        // Space is Player1's dig, as in the digging test. Each case expects exactly its listed
        // panels 400 frames later, and with no dig both players lose.
        string shown = Play.Scene("Game", Started + dig + "\n400");
        Assert.Contains("sound stop MusicaPartida", shown);
        Assert.Contains("sound play Muerte", shown);
        foreach (string panel in new[] { "Gana1", "Gana2", "Pierde1", "Pierde2", "Frase1", "Frase2" })
        {
            Assert.Equal(panels.Split(' ').Contains(panel), GameObject.Find(panel) != null);
        }
        Assert.NotNull(GameObject.Find("Reiniciar"));
        Assert.NotNull(GameObject.Find("Menu"));
        Assert.Equal(dig != "", Regex.IsMatch(shown, "text Frase.: You shouldn't have \\w"));
    }

    [Fact]
    public void AfterTheEndEnterPlaysAgainAndEscapeGoesToMenu()
    {
        // Return mid-match must not reload, so the single scene Game is the first load. After an
        // end, Return loads Game a second time and Escape loads Menu.
        Assert.Single(Regex.Matches(Play.Scene("Game", Started + "1 Return\n1"), "scene Game"));
        Assert.Equal(2, Regex.Matches(Play.Scene("Game", Started + "1 RightShift\n400\n1 Return\n1"), "scene Game").Count);
        Assert.Contains("scene Menu", Play.Scene("Game", Started + "400\n1 Escape\n1"));
    }

    [Fact]
    public void WhatReachesTheTopIsRemoved()
    {
        Play.Scene("Game", Started);
        // The Bola is parked at y 5.8 under Scroll1, away from both players. Nine rounds of one
        // dig each plus 50 frames must leave the match running, the Bola gone, and the first
        // unspawned Plataforma row with no Cavable tiles.
        GameObject bola = Bufo("Bola", 1);
        bola.transform.position = new Vector3(-5f, 5.8f, 0f);
        bola.transform.SetParent(GameObject.Find("Scroll1").transform);
        for (int i = 0; i < 9; i++)
        {
            Play.Frames(1, KeyCode.Space, KeyCode.RightShift);
            Play.Frames(50);
        }
        Assert.False(Play.Get<GameManager>("GameManager").partidaTerminada);
        Assert.True(bola == null);
        Transform first = Children("Scroll1").First(t => t.name == "Plataforma");
        Assert.DoesNotContain(Enumerable.Range(0, first.childCount), i => first.GetChild(i).CompareTag("Cavable"));
    }
}
