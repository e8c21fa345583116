/*
 * Bobs the object up and down from its start position on a cosine wave.
 */
using UnityEngine;

public class Flota : MonoBehaviour
{

    [HideInInspector]
    public Vector3 posicionA;
    private Vector3 posicionB;

    private float tiempo = 0.0f;
    public float velocidad = 0.5f;
    public float altura = 0.8f;
    void Start()
    {
        posicionA = transform.position;
        posicionB = transform.position + new Vector3(0, altura, 0);
    }
    public void Update()
    {
        tiempo = tiempo + Time.deltaTime;
        var cosValor = Mathf.Cos(Mathf.PI * 2 * velocidad * tiempo);
        // The offset is 0.3 × (1 − cos) × altura, so it ranges from 0 to 0.6 × altura (0.48 with
        // 0.8) and repeats every 1/velocidad seconds (2 s at 0.5).
        transform.position = posicionA + (posicionB - posicionA) * 0.3f * (1f - cosValor);
    }
}
