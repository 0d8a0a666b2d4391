/*
 * Volume slider. Start shows the saved volume, and CambiarVolumen saves the slider value with a
 * second argument of 0.5, or 0 when the slider is at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class CambioVolumen : MonoBehaviour
{
    public GameObject Deslizador;

    private void Start()
    {
        Deslizador.GetComponent<Slider>().value = DatosJuego.CentroDatos().Volumen;
    }

    public void CambiarVolumen()
    {
        if (Deslizador.GetComponent<Slider>().value>0f)
        {
            DatosJuego.CentroDatos().CambiarVolumen(Deslizador.GetComponent<Slider>().value, 0.5f);
        }
        else
        {
            DatosJuego.CentroDatos().CambiarVolumen(Deslizador.GetComponent<Slider>().value, 0f);
        }
    }
}
