/*
 * Kill zone for players. An object tagged Player entering it stops the jukebox if it is playing,
 * triggers the death sound and is destroyed; GameManager's per-frame lookup by name then finds the
 * player missing and ends the match.
 */
using UnityEngine;

public class DeadZonePlayer : MonoBehaviour
{
    private AudioSource aud;
    public GameObject jukebox;
    private AudioSource juke;
    public AudioClip sonidoMuerte;

    void Start()
    {
        aud = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        juke = jukebox.GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))

        {
            if (juke.isPlaying)
            {
                juke.Stop();
            }
            aud.PlayOneShot(sonidoMuerte);
            Destroy(other.gameObject);
        }
    }
   
}
