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
        Engine.AddScene("Intro", Intro);
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Controles", Controles);
        Engine.AddScene("Creditos", Creditos);
    }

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
        intro.AddComponent<VideoPlayer>().video = new MovieTexture { name = "LogoFT", duration = 2f, audioClip = new AudioClip("LogoFT") };
        intro.SetActive(false);
        Make("IntroLogoStart").AddComponent<IntroLogoStart>().introFT = intro;
    }

    static void Jukebox()
    {
        GameObject jukebox = Make("Jukebox");
        jukebox.AddComponent<DontDestroyJukebox>();
        jukebox.AddComponent<AudioSource>().clip = new AudioClip("MusicaMenu");
    }

    static GameObject Entry(string name, int posicion, float y)
    {
        GameObject entry = Make(name, 0f, y);
        entry.AddComponent<Renderer>();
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
}
