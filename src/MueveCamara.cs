/*
 * Moves the object up at vel units per second until ParaCamara sets vel to zero after TiempoParado
 * seconds. The Menu scene loads after tiempoCambioDeEscena seconds, or at once on Enter or Escape.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MueveCamara : MonoBehaviour
{
    public float vel;
    public float tiempoCambioDeEscena;

    public float TiempoParado;

    void Start()
    {
        Invoke("CambiaEscena",tiempoCambioDeEscena);
        Invoke("ParaCamara",TiempoParado);
    }

    void Update()
    {
        transform.position += new Vector3(0f,vel,0f) * Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Escape))
        {
            CambiaEscena();
        }
    }

    void CambiaEscena()
    {
        SceneManager.LoadScene("Menu");
    }

    void ParaCamara()
    {
        vel = 0f;
    }
}
