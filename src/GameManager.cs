/*
 * Runs a two-player match. Start plays a countdown with both spawners off, and 3.7 s later
 * EmpiezaPartida starts the music, players, scrolling and spawning. Each side's speed rises every
 * second and through Alarma, and that side's platform interval is recomputed from it every frame.
 * When a player can no longer be found by name, the result appears on the Canvas and Enter or
 * Escape leaves the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    public static GameManager instance;
    /// <summary>
    /// Per-side interval between platforms in seconds. Its Inspector value is kept as the base, and
    /// the field is then overwritten as the base divided by that side's speed.
    /// </summary>
    [HideInInspector]
    public float tiempoPlataformasP1 = 3f;
    [HideInInspector]
    public float tiempoPlataformasP2 = 3f;

    private float tiempoEntrePlatInicialP1;
    private float tiempoEntrePlatInicialP2;

    /// <summary>
    /// Per-side speed multipliers, raised by AumentaVelocidad and by Alarma.
    /// </summary>
    public float velocidadPartidaP1 = 1f;
    public float velocidadPartidaP2 = 1f;

    public float incrementoPorSeg = 0.01f;
    public float incrementoPitch = 0.0001f;

    public bool partidaTerminada;

    public AudioClip cuentaAtras;

    public GameObject Player1;
    public GameObject Player2;

    private PlayerController player1codigo;
    private PlayerController player2codigo;

    public GameObject scroll1;
    public GameObject scroll2;

    private ScrollVertical scrollcodigo;
    private ScrollVertical scrollcodigo2;

    private SpawnPlataformas spawn1;
    private SpawnPlataformas spawn2;

    private AudioSource aud;
    private AudioSource juke;
    public GameObject jukebox;

    public GameObject FlashP1;
    public GameObject FlashP2;

    private Light Flash1;
    private Light Flash2;

    

    
    
    // Start is called before the first frame update
    void Start()
    {
        
        instance = this;

        Cursor.visible = false;
        
        aud = GameObject.Find("SoundManager").GetComponent<AudioSource>();

        aud.PlayOneShot(cuentaAtras);
        
        tiempoEntrePlatInicialP1 = tiempoPlataformasP1;
        // Example: a base of 3 s at speed 1.5 gives 2 s between platforms.
        tiempoPlataformasP1 = (tiempoEntrePlatInicialP1) * (1f/velocidadPartidaP1);
        
        tiempoEntrePlatInicialP2 = tiempoPlataformasP2;
        tiempoPlataformasP2 = (tiempoEntrePlatInicialP2) * (1f/velocidadPartidaP2);

        StartCoroutine("AumentaVelocidad");

        player1codigo = Player1.GetComponent<PlayerController>();
        player2codigo = Player2.GetComponent<PlayerController>();

        scrollcodigo = scroll1.GetComponent<ScrollVertical>();
        scrollcodigo2 = scroll2.GetComponent<ScrollVertical>();

        spawn1 = scroll1.GetComponent<SpawnPlataformas>();
        spawn2 = scroll2.GetComponent<SpawnPlataformas>();

        spawn1.enabled = false;
        spawn2.enabled = false;

        Flash1 = FlashP1.GetComponent<Light>();
        Flash2 = FlashP2.GetComponent<Light>();

        Invoke("EmpiezaPartida",3.7f);
    }

    private void Update()
    {
        

        if (!partidaTerminada)
        {
            tiempoPlataformasP1 = (tiempoEntrePlatInicialP1) * (1f/velocidadPartidaP1);
            tiempoPlataformasP2 = (tiempoEntrePlatInicialP2) * (1f/velocidadPartidaP2);
            
            
            // Players are looked up by name every frame because DeadZonePlayer destroys them; a
            // null result marks that player as out.
            Player1 = GameObject.Find("Player1");
            Player2 = GameObject.Find("Player2");
        
            if (Player1 == null || Player2 == null)
            {
                partidaTerminada = true;

                // If both players are missing in the same frame, the match is a draw; otherwise
                // the remaining player wins.
                if (Player1 == null && Player2 == null)
                {
                    CanvasManager canvasManager = GameObject.Find("Canvas").GetComponent<CanvasManager>();
                    canvasManager.Empate();
                }
                else if (Player1 == null)
                {
                    CanvasManager canvasManager = GameObject.Find("Canvas").GetComponent<CanvasManager>();
                    canvasManager.Ganador2();
                }
                else if (Player2 == null)
                {
                    CanvasManager canvasManager = GameObject.Find("Canvas").GetComponent<CanvasManager>();
                    canvasManager.Ganador1();
                }
            }
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                SceneManager.LoadScene("Game");
            }
            else if (Input.GetKeyDown(KeyCode.Escape))
            {
                SceneManager.LoadScene("Menu");
            }
        }

        // Flashes set to 6 by Bombilla1 and Bombilla2 drop by 7 per second, so they fade out in
        // about 0.86 s.
        if (Flash1.intensity >= 0)
        {
            Flash1.intensity -= (Time.deltaTime * 7f);
        }
        
        if (Flash2.intensity >= 0)
        {
            Flash2.intensity -= (Time.deltaTime * 7f);
        }
    }

    /// <summary>
    /// The collecting player's name selects the opposite side: a pickup taken by Player1 speeds up
    /// Player2's side and vice versa, and any other name changes nothing.
    /// </summary>
    public void Alarma(float sumaDificultad, string jugadorName)
    {
        if (jugadorName == "Player1")
        {
            velocidadPartidaP2 += sumaDificultad;
        }
        else if (jugadorName == "Player2")
        {
            velocidadPartidaP1 += sumaDificultad;
        }
    }
    /// <summary>
    /// Once per second, adds incrementoPorSeg to both speeds (0.01 gives +0.6 per minute). While
    /// the jukebox is active, it also raises the music pitch by incrementoPitch until the pitch
    /// reaches 2.5. The loop ends when partidaTerminada is set.
    /// </summary>
    IEnumerator AumentaVelocidad()
    {
        while (!partidaTerminada)
        {
            velocidadPartidaP1 += incrementoPorSeg;
            velocidadPartidaP2 += incrementoPorSeg;

            if (jukebox.activeSelf)
            {
                if (juke.pitch < 2.5)
                {
                    juke.pitch += incrementoPitch;
                }
            }
            
            yield return new WaitForSeconds(1f);
        }
        
    }


    /// <summary>
    /// Runs through Invoke once the countdown delay is over; juke is assigned only here, right
    /// after the jukebox is activated.
    /// </summary>
    public void EmpiezaPartida()
    {
        jukebox.SetActive(true);

        juke = jukebox.GetComponent<AudioSource>();

        player1codigo.enabled = true;
        player2codigo.enabled = true;
        
        scrollcodigo.enabled = true;
        scrollcodigo2.enabled = true;

        spawn1.enabled = true;
        spawn2.enabled = true;
    }

    public void Bombilla1()
    {
        Flash1.intensity = 6f;
    }

    public void Bombilla2()
    {
        Flash2.intensity = 6f;
    }
}
