/*
 * Power-up pickup: when an object tagged Player enters its trigger, it plays a sound on the
 * SoundManager's AudioSource, passes sumaVelocidad and duracion to that player's
 * PlayerController.Adrenalina, then removes itself.
 */
using UnityEngine;

public class Adrenalina : MonoBehaviour
{
    private PlayerController jugador;
    public AudioClip sonidoPowerup;
    private AudioSource aud;

    public float sumaVelocidad = 1f;
    public float duracion = 3f;

    void Start()
    {
        aud = GameObject.Find("SoundManager").GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            aud.PlayOneShot(sonidoPowerup);
            jugador = other.gameObject.GetComponent<PlayerController>();
            jugador.Adrenalina(sumaVelocidad,duracion);
            Destroy(gameObject);
        }
    }
}
