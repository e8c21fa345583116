/*
 * Pickup aimed at the opponent. Whichever player touches it, identified by name, the other player
 * is found by name and its PlayerController.Taser is called with duracion after a sound plays; the
 * pickup then destroys itself.
 */
using UnityEngine;

public class Taser : MonoBehaviour
{
    private PlayerController jugador;
    public AudioClip sonidoTaser;
    private AudioSource aud;
    public float duracion = 1.5f;

    void Start()
    {
        aud = GameObject.Find("SoundManager").GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Player1")
        {
            aud.PlayOneShot(sonidoTaser);
            jugador = GameObject.Find("Player2").GetComponent<PlayerController>();
            jugador.Taser(duracion);
            Destroy(gameObject);
        }
        else if (other.gameObject.name == "Player2")
        {
            aud.PlayOneShot(sonidoTaser);
            jugador = GameObject.Find("Player1").GetComponent<PlayerController>();
            jugador.Taser(duracion);
            Destroy(gameObject);
        }
    }
}
