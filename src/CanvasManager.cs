/*
 * Holds the end-of-match and counter UI. NewContador copies a player's contadorCavadas into that
 * player's Text. GameManager calls Ganador1, Ganador2 or Empate once a player object can no longer
 * be found, and each of these turns on the matching set of result objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour
{
    public GameObject Pierde1;
    public GameObject Pierde2;
    public GameObject Frase1;
    public GameObject Frase2;
    public GameObject Gana1;
    public GameObject Gana2;
    public GameObject Reiniciar;
    public GameObject Menu;

    public Text Contador1;
    public Text Contador2;

    private PlayerController jugador1;
    private PlayerController jugador2;
    
    void Start()
    {
        // Both players are looked up by name only here, so both must exist when the canvas starts.
        jugador1 = GameObject.Find("Player1").GetComponent<PlayerController>();
        jugador2 = GameObject.Find("Player2").GetComponent<PlayerController>();
    }

    public void NewContador(string name)
    {
        if (name == "Player1")
        {
            Contador1.text = jugador1.contadorCavadas.ToString();
        }
        else if (name == "Player2")
        {
            Contador2.text = jugador2.contadorCavadas.ToString();
        }
    }

    public void Ganador1()
    {
        Gana1.SetActive(true);
        Pierde2.SetActive(true);
        Frase1.SetActive(true);
        Reiniciar.SetActive(true);
        Menu.SetActive(true);
    }
    
    public void Ganador2()
    {
        Gana2.SetActive(true);
        Pierde1.SetActive(true);
        Frase2.SetActive(true);
        Reiniciar.SetActive(true);
        Menu.SetActive(true);
    }

    /// <summary>
    /// A draw shows both losing panels but no win banner and no phrase.
    /// </summary>
    public void Empate()
    {
        Pierde2.SetActive(true);
        Pierde1.SetActive(true);
        Reiniciar.SetActive(true);
        Menu.SetActive(true);
    }
}
