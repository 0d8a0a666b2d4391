/*
 * Settings toggle for the handwriting font. Start sets the toggle from the saved setting. Check
 * writes the toggle back to DatosJuego and refreshes all Formato components under the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class Caligrafia : MonoBehaviour
{
    public GameObject toggle;

    // Start is called before the first frame update
    void Start()
    {
        if (DatosJuego.CentroDatos().CaligrafiaActiva())
        {
            toggle.GetComponent<Toggle>().isOn = true;
        }
        else
        {
            toggle.GetComponent<Toggle>().isOn = false;
        }

        // Calling Check at start applies the saved font to text already on screen.
        Check();
    }
    
    public void Check()
    {
        if (toggle.GetComponent<Toggle>().isOn)
        {
            DatosJuego.CentroDatos().ActivarCaligrafia();
        }
        else
        {
            DatosJuego.CentroDatos().DesactivarCaligrafia();
        }

        Formato[] formatos = Camera.main.GetComponentsInChildren<Formato>();
        for (int i = 0; i < formatos.Length; i++)
        {
            formatos[i].ActualizarFormato();
        }
    }
}
