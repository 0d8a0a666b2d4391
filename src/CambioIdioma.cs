/*
 * Language selector driven by a slider where 0 is Spanish, 1 Catalan and 2 English. Start moves
 * the slider to the saved language and applies it. CambiarIdioma sets the flag image, saves the
 * language and asks each Idioma component under the main camera to refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class CambioIdioma : MonoBehaviour
{
    public Sprite ImagenSpanish;
    public Sprite ImagenEnglish;
    public Sprite ImagenCatalan;
    public GameObject Deslizador;
    public GameObject Bandera;
    public GameObject TextoIdioma;
    public GameObject TextoVolumen;


    private void Start()
    {
        // Defaults to 0, so a language outside the three handled ones puts the slider on Spanish,
        // and the CambiarIdioma call below then saves SPANISH.
        int posicion = 0;
        if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
        {
            posicion = 0;
        }
        else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            posicion = 1;
        }
        else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            posicion = 2;
        }
        Deslizador.GetComponent<Slider>().value = posicion;
        CambiarIdioma();
    }

    public void CambiarIdioma()
    {

        // Values are matched exactly. A fractional value such as 1.5 matches no branch, yet the
        // text refresh below still runs.
        if (Deslizador.GetComponent<Slider>().value == 0f)
        {
            Bandera.GetComponent<Image>().sprite = ImagenSpanish;
            DatosJuego.CentroDatos().CambiarIdioma(IdiomaJuego.SPANISH);
        }
        else if (Deslizador.GetComponent<Slider>().value == 1f)
        {
            Bandera.GetComponent<Image>().sprite = ImagenCatalan;
            DatosJuego.CentroDatos().CambiarIdioma(IdiomaJuego.CATALAN);
        }
        else if (Deslizador.GetComponent<Slider>().value == 2f)
        {
            Bandera.GetComponent<Image>().sprite = ImagenEnglish;
            DatosJuego.CentroDatos().CambiarIdioma(IdiomaJuego.ENGLISH);
        }


        Idioma[] idiomas = Camera.main.GetComponentsInChildren<Idioma>();
        for (int i = 0; i < idiomas.Length; i++)
        {
            idiomas[i].ActualizarIdioma();
        }


    }

}
