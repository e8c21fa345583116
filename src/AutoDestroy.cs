using UnityEngine;

/// <summary>
/// Destroys its own GameObject tiempo seconds after Start; changing tiempo after Start has no
/// effect.
/// </summary>
public class AutoDestroy : MonoBehaviour
{
    //OJO!!!
    //INVOCA UNA FUNCION DESPUES DE X TIEMPO, VAMOS A USAR PARA QUE EXPLOSIONES, ELEMENTOS PICKUP, 
    //PLATAFORMAS... DESAPAREZCAN AL CABO DE X TIEMPO -->PROS: LIBERAR MEMORIA DEL PC USADA PARA TENER COSAS QUE NO SE USAN

    public float tiempo = 5f;

    private void Start()
    {
        // Invoke looks the method up by name at run time, so renaming Destruirme silently stops
        // the object from ever being destroyed.
        Invoke("Destruirme", tiempo);
    }

    void Destruirme()
    {
        Destroy(gameObject);
    }
}
