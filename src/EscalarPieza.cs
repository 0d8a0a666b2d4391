/*
 * Syncs a UI slider with the scale of pieza1 on the piece CrearPuzzle reports as current: Start
 * copies its X scale into the slider, and Escalar writes the value back unless the piece is
 * locked, then calls ActualizarEscala.
 */
using UnityEngine;
using UnityEngine.UI;

public class EscalarPieza : MonoBehaviour
{
    public GameObject Deslizador;
    // Start is called before the first frame update
    void Start()
    {
        ActualizarPosicionDeslizador();
    }

    public void ActualizarPosicionDeslizador()
    {
         Deslizador.GetComponent<Slider>().value = Camera.main.GetComponent<CrearPuzzle>().GetPiezaActual().GetComponent<PiezaSimple>().pieza1.transform.localScale.x;
    }

    public void Escalar()
    {
        GameObject pieza = Camera.main.GetComponent<CrearPuzzle>().GetPiezaActual().GetComponent<PiezaSimple>().pieza1;
        if ( !pieza.GetComponent<PiezaPuzzle>().estaBloqueado())
        {
            // X and Y follow the slider while Z stays 1, so a value of 1.5 gives (1.5, 1.5, 1).
            pieza.transform.localScale = new Vector3(Deslizador.GetComponent<Slider>().value, Deslizador.GetComponent<Slider>().value, 1.0f);
            pieza.GetComponent<PiezaPuzzle>().ActualizarEscala();
        }
    }
}
