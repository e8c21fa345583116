/*
 * Pickup that reacts only to objects named Player1 or Player2. It plays a sound and calls
 * GameManager.instance.Alarma with sumaDificultad and the collector's name, and GameManager uses
 * that name to raise the opponent's match speed.
 */
using UnityEngine;

public class Alarma : MonoBehaviour
{
    public AudioClip sonidoPowerdown;
    private AudioSource aud;
    public float sumaDificultad = 0.15f;

    void Start()
    {
        aud = GameObject.Find("SoundManager").GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Player1")
        {
            aud.PlayOneShot(sonidoPowerdown);
            GameManager.instance.Alarma(sumaDificultad,other.name);
            Destroy(gameObject);
        }
        else if (other.gameObject.name == "Player2")
        {
            aud.PlayOneShot(sonidoPowerdown);
            GameManager.instance.Alarma(sumaDificultad,other.name);
            Destroy(gameObject);
        }
    }
}
