/*
 * When y reaches −4.37, the object is reset 1 unit lower to −5.37, keeping its starting x.
 */
using UnityEngine;

public class MueveFondo : MonoBehaviour
{
    private float x;

    void Start()
    {
        x = transform.position.x;
    }
    void Update()
    {
        if (transform.position.y >= -4.37f)
        {
            transform.position = new Vector3(x, -5.37f, 0f);
        }
    }
}
