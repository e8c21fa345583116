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
}
