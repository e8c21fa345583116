using UnityEngine;

/// <summary>
/// Removes platforms, diggable tiles and items that scroll into it so they do not pile up.
/// </summary>
public class DeadZone : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Players are not in this tag list; DeadZonePlayer handles them.
        if (other.CompareTag("Plataforma") || other.CompareTag("Cavable") || other.CompareTag("Bufo"))
        {
            Destroy(other.gameObject);
        }
    }
}
