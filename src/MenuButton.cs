/*
 * Mouse side of the main menu. Hovering a button writes its posicion into MenuManager.Pos, which
 * moves the highlight, and a left click while hovering runs that position's action through
 * MenuManager.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour
{
    public int posicion;
    private MenuManager menu;

    void Start()
    {
        menu = GameObject.Find("MenuManager").GetComponent<MenuManager>();
    }

    private void OnMouseEnter()
    {
        menu.Pos = posicion;
    }

    private void OnMouseOver()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            // The click acts only if Pos still equals this button's posicion, so a keyboard move
            // made after hovering cancels the click.
            if (menu.Pos == 0 && posicion == 0)
            {
                Jugar();
            }
            else if (menu.Pos == 1 && posicion == 1)
            {
                Controles();
            }
            else if (menu.Pos == 2 && posicion == 2)
            {
                Creditos();
            }
            else if (menu.Pos == 3 && posicion == 3)
            {
                Salir();
            }
        }
    }
    

    void Jugar()
    {
        menu.Jugar();
    }

    void Controles()
    {
        menu.Controles();
    }

    void Creditos()
    {
        menu.Creditos();
    }

    void Salir()
    {
        menu.Salir();
    }
}
