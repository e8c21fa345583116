/*
 * Fades the menu in from black, starting 0.5 s after the menu loads.
 */
using UnityEngine;

public class MenuStart : MonoBehaviour
{
    void Start()
    {
        Invoke("FadeIntro",0.5f);
    }

    void FadeIntro()
    {
        FadeManager.Instance.Fade(false,2.5f);
    }

}
