/*
 * Builds each scene's objects when Engine loads it: Register pairs the five builders with scene
 * names, and every object made through Make goes straight into the current scene. Helpers assemble
 * the repeated shapes and wire scripts together by setting their public fields. Objects that must
 * wait are built inactive or with their scripts disabled. Templates are taken out of the scene
 * with Engine.Prefab so that only their copies play.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes' builders: each makes the objects of its scene with their components and fields, as the scene holds
/// them, with blank placeholder art.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Registration order fixes the scene indexes passed to OnLevelWasLoaded: Intro 0, Menu 1,
        // Controles 2, Creditos 3, Game 4.
        Engine.AddScene("Intro", Intro);
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Controles", Controles);
        Engine.AddScene("Creditos", Creditos);
        Engine.AddScene("Game", Game);
        // Each player's horizontal axis is paired with two keys: A and D for player one, and the
        // left and right arrows for player two.
        Input.axes["Player1X"] = (KeyCode.A, KeyCode.D);
        Input.axes["Player2X"] = (KeyCode.LeftArrow, KeyCode.RightArrow);
    }

    /// <summary>
    /// The constructor adds the object to the scene list. Position is set before parenting, and
    /// SetParent keeps the world position, so x and y are world coordinates even for children.
    /// </summary>
    static GameObject Make(string name, float x = 0f, float y = 0f, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        go.transform.SetParent(parent);
        return go;
    }

    static void Fade()
    {
        FadeManager fade = Make("FadeManager").AddComponent<FadeManager>();
        fade.fadeImage = Make("FadeImage").AddComponent<Image>();
        fade.fadeImage.color = Color.black;
    }

    static void Intro()
    {
        Fade();
        GameObject intro = Make("IntroFT");
        intro.AddComponent<RawImage>();
        intro.AddComponent<AudioSource>();
        intro.AddComponent<VideoPlayer>().video = new MovieTexture { name = "Logo", duration = 2f, audioClip = new AudioClip("Logo") };
        // Built inactive, so the scene load does not awaken its components; they awaken only when
        // something calls SetActive(true) on it.
        intro.SetActive(false);
        Make("IntroLogoStart").AddComponent<IntroLogoStart>().introFT = intro;
    }

    static void Jukebox()
    {
        GameObject jukebox = Make("Jukebox");
        jukebox.AddComponent<DontDestroyJukebox>();
        // The clip makes this AudioSource start playing as soon as the scene load awakens it.
        jukebox.AddComponent<AudioSource>().clip = new AudioClip("MusicaMenu");
    }

    static GameObject Entry(string name, int posicion, float y)
    {
        GameObject entry = Make(name, 0f, y);
        entry.AddComponent<Renderer>();
        // Each entry sits one unit below the one before it, and its collider is 0.8 tall, leaving
        // a 0.2 gap between neighbours.
        entry.AddComponent<BoxCollider2D>().size = new Vector2(3f, 0.8f);
        entry.AddComponent<MenuButton>().posicion = posicion;
        return entry;
    }

    static void Menu()
    {
        Fade();
        Make("MenuStart").AddComponent<MenuStart>();
        Jukebox();
        Make("Titulo", 0f, 3f).AddComponent<Flota>();
        MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
        menu.Play = Entry("Play", 0, 1f);
        menu.Controls = Entry("Controls", 1, 0f);
        menu.Credits = Entry("Credits", 2, -1f);
        menu.Quit = Entry("Quit", 3, -2f);
        menu.CursorGmObj = Make("Cursor", -2.3f, 1f);
        GameObject frase = Make("Frase", 0f, -3.5f);
        frase.AddComponent<TextMesh>();
        frase.AddComponent<BoxCollider2D>().size = new Vector2(8f, 1f);
        frase.AddComponent<FraseRandom>();
    }

    static void Controles()
    {
        Jukebox();
        GameObject powerups = Make("Powerups");
        // Hidden at load, so nothing on it awakens until it is shown.
        powerups.SetActive(false);
        Make("EscControles").AddComponent<EscControles>().powerups = powerups;
    }

    static void Creditos()
    {
        MueveCamara camara = Make("Camara").AddComponent<MueveCamara>();
        camara.vel = 1f;
        camara.TiempoParado = 8f;
        camara.tiempoCambioDeEscena = 10f;
    }

    static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// A row of eight tiles, less the one at hueco.
    /// </summary>
    static GameObject Plataforma(GameObject particulas, int hueco)
    {
        GameObject plataforma = Make("Plataforma");
        plataforma.tag = "Plataforma";
        for (int i = 0; i < 8; i++)
        {
            // Tiles sit at offsets -3.5 to 3.5 around the parent, one unit apart, with 1 by 1
            // colliders, so neighbours touch. A hueco of 1 leaves the gap at -2.5, and a hueco of
            // -1 matches no index and gives a full row.
            if (i != hueco)
            {
                GameObject tile = Make("Tile", i - 3.5f, 0f, plataforma.transform);
                tile.tag = "Cavable";
                tile.AddComponent<Tile>().particulas = particulas;
                tile.AddComponent<Rigidbody2D>().isKinematic = true;
                Box(tile, 1f, 1f, false);
            }
        }
        return plataforma;
    }

    static T Bufo<T>(string name) where T : MonoBehaviour, new()
    {
        // Prefab removes the new object from the scene list, so it is never awoken or updated and
        // serves only as a template for Instantiate.
        GameObject bufo = Engine.Prefab(Make(name));
        bufo.tag = "Bufo";
        bufo.AddComponent<Rigidbody2D>().isKinematic = true;
        Box(bufo, 0.6f, 0.6f, true);
        return bufo.AddComponent<T>();
    }

    static GameObject Panel(string name, Transform canvas)
    {
        GameObject panel = Make(name, 0f, 0f, canvas);
        panel.SetActive(false);
        return panel;
    }

    static Text Contador(string name, Transform canvas)
    {
        Text contador = Make(name, 0f, 0f, canvas).AddComponent<Text>();
        // Print is suppressed while a scene builds, so this initial 0 is not shown as an event.
        contador.text = "0";
        return contador;
    }

    static GameObject Frase(string name, Transform canvas)
    {
        // Built inactive through Panel, so FraseRandom's Awake waits until the panel is shown.
        GameObject frase = Panel(name, canvas);
        frase.AddComponent<Text>();
        frase.AddComponent<FraseRandom>().EnElCanvas = true;
        return frase;
    }

    /// <summary>
    /// One player's half: the player on a first platform, its scroll with the spawner and the background, its
    /// light, the dead zones across the top and the teleports at both edges.
    /// </summary>
    static void Half(GameManager manager, int n, GameObject particulas)
    {
        // Player one's half is centred at x -5 and player two's at x 5, mirrored about x 0.
        float x = n == 0 ? -5f : 5f;
        GameObject jugador = Make("Player" + (n + 1), x, 0f);
        jugador.tag = "Player";
        PlayerController controller = jugador.AddComponent<PlayerController>();
        controller.PlayerNum = (PlayerController.nPlayer)n;
        controller.sonidoExcava = new AudioClip("Excava");
        controller.sonidoNoExcava = new AudioClip("NoExcava");
        // Disabled scripts still get Awake at load, but Start, FixedUpdate and Update skip them.
        // The player, scroll and spawner therefore stay idle until something enables them.
        controller.enabled = false;
        jugador.AddComponent<Rigidbody2D>().gravityScale = 5f;
        Box(jugador, 0.8f, 1f, false);
        jugador.AddComponent<Animator>();
        jugador.AddComponent<Renderer>();

        GameObject scroll = Make("Scroll" + (n + 1), x, -6f);
        ScrollVertical scrollVertical = scroll.AddComponent<ScrollVertical>();
        scrollVertical.PlayerNum = (ScrollVertical.nPlayer)n;
        scrollVertical.enabled = false;
        SpawnPlataformas spawn = scroll.AddComponent<SpawnPlataformas>();
        spawn.PlayerNum = (SpawnPlataformas.nPlayer)n;
        spawn.enabled = false;
        GameObject fondo = Make("Fondo" + (n + 1), x, -5.37f, scroll.transform);
        fondo.AddComponent<Rigidbody2D>().isKinematic = true;
        fondo.AddComponent<MueveFondo>();
        // A full row, since no tile index is -1. It is moved to y -1 before being parented, so for
        // player one its tiles span x -8.5 to -1.5.
        GameObject primera = Plataforma(particulas, -1);
        primera.transform.position = new Vector3(x, -1f, 0f);
        primera.transform.SetParent(scroll.transform);

        GameObject flash = Make("FlashP" + (n + 1), x, 0f);
        flash.AddComponent<Light>();

        // Both dead zones are 8 wide, the width of the tile row, and lie above the player at y 7
        // and y 6.
        GameObject deadZone = Make("DeadZone" + (n + 1), x, 7f);
        Box(deadZone, 8f, 1f, true);
        deadZone.AddComponent<DeadZone>();
        GameObject deadZonePlayer = Make("DeadZonePlayer" + (n + 1), x, 6f);
        Box(deadZonePlayer, 8f, 1f, true);
        DeadZonePlayer muerte = deadZonePlayer.AddComponent<DeadZonePlayer>();
        // Reads manager.jukebox, so Game must create the Musica object before calling Half, or
        // this stays null.
        muerte.jukebox = manager.jukebox;
        muerte.sonidoMuerte = new AudioClip("Muerte");

        // The teleports sit 4.5 from the centre, just past the row's edges at 4; for player one
        // their triggers span -10 to -9 and -1 to 0. Each one names the other as its destination.
        GameObject izquierda = Make("TeleportIzquierda" + (n + 1), x - 4.5f, 0f);
        GameObject derecha = Make("TeleportDerecha" + (n + 1), x + 4.5f, 0f);
        Box(izquierda, 1f, 20f, true);
        Box(derecha, 1f, 20f, true);
        Teleport haciaDerecha = izquierda.AddComponent<Teleport>();
        haciaDerecha.IrHaciaLa = Teleport.Lados.Derecha;
        haciaDerecha.tpDestino = derecha;
        Teleport haciaIzquierda = derecha.AddComponent<Teleport>();
        haciaIzquierda.IrHaciaLa = Teleport.Lados.Izquierda;
        haciaIzquierda.tpDestino = izquierda;

        if (n == 0)
        {
            manager.Player1 = jugador;
            manager.scroll1 = scroll;
            manager.FlashP1 = flash;
        }
        else
        {
            manager.Player2 = jugador;
            manager.scroll2 = scroll;
            manager.FlashP2 = flash;
        }
    }

    static void Game()
    {
        // This AudioSource has no clip, so it does not play on awake.
        Make("SoundManager").AddComponent<AudioSource>();
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        manager.cuentaAtras = new AudioClip("CuentaAtras");
        manager.jukebox = Make("Musica");
        manager.jukebox.AddComponent<AudioSource>().clip = new AudioClip("MusicaPartida");
        // Inactive, so the match music does not start at load; showing the object awakens its
        // AudioSource, which then plays the clip.
        manager.jukebox.SetActive(false);

        // One particle template, kept out of the scene, serves every tile of both halves and of
        // the random platforms.
        GameObject particulas = Engine.Prefab(Make("Particulas"));
        particulas.AddComponent<Rigidbody2D>().isKinematic = true;
        particulas.AddComponent<AutoDestroy>().tiempo = 1f;
        Half(manager, 0, particulas);
        Half(manager, 1, particulas);
        Make("CuentaAtras").AddComponent<DestroyCA>();

        RandomPlataformas plataformas = Make("RandomPlataformas").AddComponent<RandomPlataformas>();
        // The gaps of these templates fall at offsets -2.5, 0.5 and 2.5. Prefab recurses into
        // children, so their tiles leave the scene as well.
        plataformas.plataformas = new[] { 1, 4, 6 }.Select(hueco => Engine.Prefab(Plataforma(particulas, hueco))).ToArray();
        Adrenalina adrenalina = Bufo<Adrenalina>("Adrenalina");
        adrenalina.sonidoPowerup = new AudioClip("Powerup");
        Alarma alarma = Bufo<Alarma>("Alarma");
        alarma.sonidoPowerdown = new AudioClip("Alarma");
        Bola bola = Bufo<Bola>("Bola");
        bola.sonidoPowerdown = new AudioClip("Powerdown");
        bola.restaVelocidad = 0.5f;
        Bombilla bombilla = Bufo<Bombilla>("Bombilla");
        bombilla.sonidoPowerdown = new AudioClip("Flash");
        Detonador detonador = Bufo<Detonador>("Detonador");
        detonador.sonidoPowerdown = new AudioClip("Explosion");
        Taser taser = Bufo<Taser>("Taser");
        taser.sonidoTaser = new AudioClip("Taser");
        RandomBufos bufos = Make("RandomBufos").AddComponent<RandomBufos>();
        bufos.bufos = new[] { adrenalina.gameObject, alarma.gameObject, bola.gameObject, bombilla.gameObject, detonador.gameObject, taser.gameObject };

        // Counters, panels and phrases are all children of the canvas; the panels and phrases
        // start hidden.
        CanvasManager canvas = Make("Canvas").AddComponent<CanvasManager>();
        Transform lienzo = canvas.transform;
        canvas.Contador1 = Contador("Contador1", lienzo);
        canvas.Contador2 = Contador("Contador2", lienzo);
        canvas.Pierde1 = Panel("Pierde1", lienzo);
        canvas.Pierde2 = Panel("Pierde2", lienzo);
        canvas.Gana1 = Panel("Gana1", lienzo);
        canvas.Gana2 = Panel("Gana2", lienzo);
        canvas.Reiniciar = Panel("Reiniciar", lienzo);
        canvas.Menu = Panel("Menu", lienzo);
        canvas.Frase1 = Frase("Frase1", lienzo);
        canvas.Frase2 = Frase("Frase2", lienzo);
    }
}
