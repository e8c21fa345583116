/*
 * Intro sequence. It hides the cursor and, after 1 s, starts a fade from black and plays the
 * introFT video. Once that video reports it has finished, it loads the Menu scene half a second
 * later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroLogoStart : MonoBehaviour
{
    public GameObject introFT;
    private bool introTerminada = false;
    
    void Start()
    {
        Cursor.visible = false;
        Invoke("StartIntro",1f);
    }

    void Update()
    {
        // introTerminada makes this fire once, so GoToMenu is not queued again on every later
        // frame.
        if (!introTerminada && introFT.GetComponent<VideoPlayer>().terminado)
        {
            Invoke("GoToMenu",0.5f);
            introTerminada = true;
        }
    }

    void StartIntro()
    {
        FadeManager.Instance.Fade(false,2.5f);
        introFT.SetActive(true);
        introFT.GetComponent<VideoPlayer>().PlayVideo();
        

    }

    void FadeIntro()
    {
        FadeManager.Instance.Fade(false,2.5f);
        Invoke("ApagaIntro",0.1f);
        
    }

    void ApagaIntro()
    {
        introFT.SetActive(false);
    }

    void GoToMenu()
    {
        SceneManager.LoadScene("Menu");
    }


    
}
