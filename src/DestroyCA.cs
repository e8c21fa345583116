using UnityEngine;

/// <summary>
/// Removes its object 3.7 seconds after Start.
/// </summary>
public class DestroyCA : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("Destruye",3.7f);
    }

    void Destruye()
    {
        Destroy(gameObject);
    }
}
