/*
 * Syncs a UI slider with the Z rotation of pieza1 on the piece CrearPuzzle reports as current:
 * Start copies its local Z Euler angle into the slider, and Girar writes the value back as a
 * Z-only rotation unless the piece is locked, then calls ActualizarGiro.
 */
using UnityEngine;
using UnityEngine.UI;

public class GirarPieza : MonoBehaviour
{
    public GameObject Deslizador;
    // Start is called before the first frame update
    void Start()
    {
        ActualizarPosicionDeslizador();
    }

    public void ActualizarPosicionDeslizador()
    {
         Deslizador.GetComponent<Slider>().value = Camera.main.GetComponent<CrearPuzzle>().GetPiezaActual().GetComponent<PiezaSimple>().pieza1.transform.localEulerAngles.z;
    }

    public void Girar()
    {
        GameObject pieza = Camera.main.GetComponent<CrearPuzzle>().GetPiezaActual().GetComponent<PiezaSimple>().pieza1;
        if ( !pieza.GetComponent<PiezaPuzzle>().estaBloqueado())
        {
            pieza.transform.localEulerAngles = new Vector3(0,0, Deslizador.GetComponent<Slider>().value);
            pieza.GetComponent<PiezaPuzzle>().ActualizarGiro();
        }
    }
}
