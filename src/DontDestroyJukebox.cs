/*
 * Keeps a single music object alive across scene loads. The first instance is stored statically
 * and marked persistent, and later copies are destroyed. Loading any scene other than Controles or
 * Menu removes it immediately.
 */
using UnityEngine;

public class DontDestroyJukebox : MonoBehaviour
{
    private static DontDestroyJukebox _instance;
    
    private void Awake()
    {
        if(!_instance)
        {
            _instance = this;
        }
        else
        {
            Destroy(transform.gameObject);
        }
        DontDestroyOnLoad(transform.gameObject);
    }
    void OnLevelWasLoaded(int level)
    {
        string scene = Application.loadedLevelName;
        if (scene != "Controles" && scene != "Menu")
        {
            DestroyImmediate(transform.gameObject);
        }
        
        
    }
}
