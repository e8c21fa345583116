/*
 * On the controls screen, Escape returns to the Menu scene, and Enter or keypad Enter toggles the
 * powerups object between shown and hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EscControles : MonoBehaviour
{
    public GameObject powerups;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Menu");
        }

        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (!powerups.activeSelf)
            {
                powerups.SetActive(true);
            }
            else
            {
                powerups.SetActive(false);
            }
        }
    }
}
