/*
 * On touch, shifts the sections panel one step through Secciones.Izquierda.
 */
using UnityEngine;

public class CambiarSecciones : MonoBehaviour
{


    void OnTouchDown()
    {
        Interfaz.CentroInterfaz().Secciones.GetComponent<Secciones>().Izquierda();
    }
}
