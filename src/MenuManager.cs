/*
 * Main menu driven by a selection index Pos from 0 to 3 (Play, Controls, Credits, Quit). W/Up and
 * S/Down move it with wraparound, and MenuButton can set it on hover. Each frame the cursor object
 * moves beside the selected item, which is drawn opaque while the others are half transparent.
 * Enter, keypad Enter or Space runs the selected action, which loads a scene or quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Public so that MenuButton can set it. On the next Update any value above 3 becomes 0 and any
    /// value below 0 becomes 3.
    /// </summary>
    public int Pos;

    public GameObject Play;
    public GameObject Controls;
    public GameObject Credits;
    public GameObject Quit;

    private Renderer playR;
    private Renderer controlsR;
    private Renderer creditsR;
    private Renderer quitR;

    public GameObject CursorGmObj;

    void Start()
    {
        Cursor.visible = true;
        
        playR = Play.GetComponent<Renderer>();
        controlsR = Controls.GetComponent<Renderer>();
        creditsR = Credits.GetComponent<Renderer>();
        quitR = Quit.GetComponent<Renderer>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
        {
            Pos--;
        }
        else if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
        {
            Pos++;
        }

        // Example: pressing Up at 0 gives −1, which becomes 3 (Quit); pressing Down at 3 gives 4,
        // which becomes 0.
        if (Pos < 0)
        {
            Pos = 3;
        }
        else if (Pos > 3)
        {
            Pos = 0;
        }

        // Runs after the wrap, so the cursor and the highlight both use a valid Pos.
        MueveCursor();
        
        if (Pos == 0)
        {
            Enciende(playR);
            Apaga(controlsR);
            Apaga(creditsR);
            Apaga(quitR);
        }
        else if (Pos == 1)
        {
            Enciende(controlsR);
            Apaga(playR);
            Apaga(creditsR);
            Apaga(quitR);
        }
        else if (Pos == 2)
        {
            Enciende(creditsR);
            Apaga(playR);
            Apaga(controlsR);
            Apaga(quitR);
        }
        else if (Pos == 3)
        {
            Enciende(quitR);
            Apaga(playR);
            Apaga(controlsR);
            Apaga(creditsR);
        }


        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Space))
        {
            if (Pos == 0)
            {
                Jugar();
            }
            else if (Pos == 1)
            {
                Controles();
            }
            else if (Pos == 2)
            {
                Creditos();
            }
            else if (Pos == 3)
            {
                Salir();
            }
        }
    }

    public void Jugar()
    {
        SceneManager.LoadScene("Game");
    }

    public void Controles()
    {
        SceneManager.LoadScene("Controles");
    }

    public void Creditos()
    {
        SceneManager.LoadScene("Creditos");

    }

    public void Salir()
    {
        // Application.Quit has no effect inside the editor.
        Application.Quit();
    }

    /// <summary>
    /// Sets only the alpha of the material colour, to 1, leaving RGB unchanged; Apaga does the same
    /// with 0.5.
    /// </summary>
    void Enciende(Renderer render)
    {
        Color temp = render.material.color;
        temp.a = 1f;
        render.material.color = temp;
    }

    void Apaga(Renderer render)
    {
        Color temp = render.material.color;
        temp.a = 0.5f;
        render.material.color = temp;
    }

    /// <summary>
    /// Places the cursor at a fixed x of −2.3, at the y and z of the selected item.
    /// </summary>
    void MueveCursor()
    {
        if (Pos == 0)
        {
            CursorGmObj.transform.position = new Vector3(-2.3f, Play.transform.position.y, Play.transform.position.z);
        }
        else if (Pos == 1)
        {
            CursorGmObj.transform.position = new Vector3(-2.3f, Controls.transform.position.y,Controls.transform.position.z);
        }
        else if (Pos == 2)
        {
            CursorGmObj.transform.position = new Vector3(-2.3f, Credits.transform.position.y,Credits.transform.position.z);
        }
        else if (Pos == 3)
        {
            CursorGmObj.transform.position = new Vector3(-2.3f, Quit.transform.position.y, Quit.transform.position.z);
        }
    }
}
