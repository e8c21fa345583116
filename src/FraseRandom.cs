/*
 * Shows one line from a text resource on either a UI Text or a TextMesh. Start loads the resource
 * named TxtName, splits it into lines, shuffles them twice and displays one. Clicks on the object
 * then step forward or backward through the lines with wraparound.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FraseRandom : MonoBehaviour
{
    public bool EnElCanvas = false;
    public string TxtName = "Frases";
    private TextMesh texto;
    private Text textoUI;
    private TextAsset txtArchivo;
    
    private string[] frases;
    private int maxFrases;
    private int fraseNum;
    public bool clickeable = true;

    void Start()
    {
        txtArchivo = (TextAsset) Resources.Load(TxtName);
        
        if (EnElCanvas)
        {
            textoUI = GetComponent<Text>();
        }
        else
        {
            texto = GetComponent<TextMesh>();
        }

        OrdenaFrases();
        RandomizaFrases();
        RandomizaFrases();
        SiguienteFrase(1);
    }
    

    void OrdenaFrases()
    {
        frases = txtArchivo.text.Split("\n"[0]);
        maxFrases = frases.Length;
    }

    public void SiguienteFrase(int suma)
    {
        // The index wraps at both ends: with 5 phrases, stepping +1 from 4 gives 0 and −1 from 0
        // gives 4.
        fraseNum += suma;
        if (fraseNum >= maxFrases)
        {
            fraseNum = 0;
        }

        if (fraseNum < 0)
        {
            fraseNum = maxFrases - 1;
        }

        if (EnElCanvas)
        {
            textoUI.text = "You shouldn't have" + frases[fraseNum];
        }
        else
        {
            texto.text = frases[fraseNum];
        }
    }

    void RandomizaFrases()
    {
        for(int i=0; i<frases.Length;i++)
        {
            string temp = frases[i];
            // Range with int arguments excludes its upper bound, so each slot swaps with a random
            // index from i to the end, as in a Fisher–Yates shuffle.
            int randomIndex = UnityEngine.Random.Range(i,frases.Length);
            frases[i] = frases[randomIndex];
            frases[randomIndex] = temp;
        }
    }

    /// <summary>
    /// OnMouseOver needs a collider on this object; a left click advances and a right click goes
    /// back.
    /// </summary>
    private void OnMouseOver()
    {
        if (clickeable)
        {
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                SiguienteFrase(1);
            }
    
            if (Input.GetKeyDown(KeyCode.Mouse1))
            {
                SiguienteFrase(-1);
            }
        }
    }
        
}
