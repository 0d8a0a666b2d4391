/*
 * Resumes from the pause menu. It starts the menu's hide animation and, 0.5 s later, reactivates
 * the game interface, hides the levels panel and stops scene audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class CancelarPausa : MonoBehaviour
{
    public GameObject _pausa;
    public GameObject _interfaz;
    public GameObject _niveles;

    #region metodos
    void OnTouchDown()
    {
        _pausa.GetComponentInChildren<Animator>().SetBool("esconder", true);
        DatosJuego.CentroDatos().ActualizarVolumenEscena();
        Invoke("MostrarInterfaz", 0.5f);
    }

    void MostrarInterfaz()
    {
        _interfaz.SetActive(true);
        _niveles.GetComponent<Niveles>().DesactivarTodo();
        DatosJuego.CentroDatos().ActualizarVolumenEscena();
        DatosJuego.CentroDatos().StopVolumenEscena();
    }

    #endregion
}
