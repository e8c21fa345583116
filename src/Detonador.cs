/*
 * Pickup that, when a player touches it, clears the platform that follows it. It finds its own
 * index among its parent's children and takes the next sibling as the target. It makes each child
 * Tile of that target emit particles and destroys it, then destroys itself.
 */
using UnityEngine;

public class Detonador : MonoBehaviour
{
    public AudioClip sonidoPowerdown;
    private AudioSource aud;

    void Start()
    {
        aud = GameObject.Find("SoundManager").GetComponent<AudioSource>();
    }
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            aud.PlayOneShot(sonidoPowerdown);

            GameObject nextPlatform = null;

            for (int i = 0; i < transform.parent.childCount; i++)
            {

                if (transform.parent.GetChild(i) == transform && i + 1 < transform.parent.childCount && transform.parent.GetChild(i+1).gameObject!= null)
                {
                    nextPlatform = transform.parent.GetChild(i+1).gameObject;
                }
            }

            try
            {
                // Destroy takes effect at the end of the frame, so childCount and the GetChild
                // indices stay stable while this loop runs.
                for (int i = 0; i < nextPlatform.transform.childCount; i++)
                {
                    
                    Tile plat = nextPlatform.transform.GetChild(i).gameObject.GetComponent<Tile>();
                    plat.GeneraParticulas();
                    Destroy(nextPlatform.transform.GetChild(i).gameObject);
                }

                Destroy(gameObject);
            }
            catch
            {
                Destroy(gameObject);
            }
        }
    }
}
