/*
 * Screen fader. Fade sets the direction and duration, and Update then moves transition toward 1
 * (showing) or 0 (hiding) while lerping fadeImage from transparent to black. Other scripts start
 * fades through Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeManager : MonoBehaviour
{
    public static FadeManager Instance { set; get; }
    public Image fadeImage;
    private bool isInTransition;
    private float transition;
    private bool isShowing;
    private float duration;

    private void Awake()
    {
        Instance = this;
    }

    public void Fade(bool showing, float durationFade)
    {
        isShowing = showing;
        isInTransition = true;
        duration = durationFade;
        transition = isShowing ? 0 : 1;
    }

    private void Update()
    {
        // The Y and U keys also start 1.5 s fades, Y toward black and U toward clear.
        if (Input.GetKeyDown(KeyCode.Y))
        {
            Fade(true,1.5f);
        }

        if (Input.GetKeyDown(KeyCode.U))
        {
            Fade(false,1.5f);
            
        }
        
        if (!isInTransition)
        {
            return;
        }

        // transition changes by 1/duration per second, so with duration 2.5 it goes from 1 to 0 in
        // 2.5 s. The fade stops once transition leaves the 0–1 range, and Color.Lerp clamps the
        // overshoot.
        transition += isShowing ? Time.deltaTime * (1 / duration) : -Time.deltaTime * (1 / duration);
        fadeImage.color = Color.Lerp(new Color(0,0,0,0),Color.black, transition);
        if (transition > 1 || transition < 0)
        {
            isInTransition = false;
        }
    }
   
}
