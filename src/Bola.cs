/*
 * Pickup that acts on the opponent of whoever touches it. It identifies the collector by object
 * name, looks the other player up by name, passes restaVelocidad and duracion to that player's
 * PlayerController.Bola, and destroys itself.
 */
using UnityEngine;

public class Bola : MonoBehaviour
{
    private PlayerController jugador;
    public AudioClip sonidoPowerdown;
    private AudioSource aud;
    public float restaVelocidad = 1f;
    public float duracion = 3f;

    void Start()
    {
        aud = GameObject.Find("SoundManager").GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Player1")
        {
            aud.PlayOneShot(sonidoPowerdown);
            // Player1 collected the pickup, so Player2 receives the effect.
            jugador = GameObject.Find("Player2").GetComponent<PlayerController>();
            jugador.Bola(restaVelocidad,duracion);
            Destroy(gameObject);
        }
        else if (other.gameObject.name == "Player2")
        {
            aud.PlayOneShot(sonidoPowerdown);
            jugador = GameObject.Find("Player1").GetComponent<PlayerController>();
            jugador.Bola(restaVelocidad,duracion);
            Destroy(gameObject);
        }
    }
}
