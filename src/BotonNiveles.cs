/*
 * Switches the cover menu from sections to levels for the chosen piece type. It hides the
 * sections, activates the levels, stores tipo, and slides both panels over 2 seconds before
 * refreshing the level data.
 */
using UnityEngine;

public class BotonNiveles : MonoBehaviour
{
    public TipoPiezas tipo;

    void OnTouchDown()
    {
        Interfaz.CentroInterfaz().Secciones.GetComponent<Secciones>().DesactivarTodo();
        Interfaz.CentroInterfaz().Niveles.GetComponent<Niveles>().ActivarTodo();
        DatosJuego.CentroDatos().setTipoPiezas(tipo);
        Interfaz.CentroInterfaz().UsarBotonPortada();
        iTween.MoveTo(Interfaz.CentroInterfaz().Secciones, new Vector3(0f, 20f, 0f), 2f);
        iTween.MoveTo(Interfaz.CentroInterfaz().Niveles, new Vector3(0f, 0f, 0f), 2f);


        DatosJuego.CentroDatos().ActualizarNiveles();
    }

}
