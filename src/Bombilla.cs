/*
 * Light pickup that flashes the opponent's side after playing a sound. If Player1 touches it, it
 * calls GameManager.Bombilla2, which lights FlashP2; if Player2 touches it, it calls Bombilla1,
 * which lights FlashP1; then it destroys itself.
 */
using UnityEngine;

public class Bombilla : MonoBehaviour
{
    public AudioClip sonidoPowerdown;
    private AudioSource aud;

    void Start()
    {
        aud = GameObject.Find("SoundManager").GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Player1")
        {
            aud.PlayOneShot(sonidoPowerdown);
            GameManager.instance.Bombilla2();
            Destroy(gameObject);
        }
        else if (other.gameObject.name == "Player2")
        {
            aud.PlayOneShot(sonidoPowerdown);
            GameManager.instance.Bombilla1();
            Destroy(gameObject);
        }
    }
}
