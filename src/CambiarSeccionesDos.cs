/*
 * On touch, shifts the sections panel one step through Secciones.Derecha.
 */
using UnityEngine;

public class CambiarSeccionesDos : MonoBehaviour
{


    void OnTouchDown()
    {
        Interfaz.CentroInterfaz().Secciones.GetComponent<Secciones>().Derecha();
    }
}
