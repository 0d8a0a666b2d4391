/*
 * Leaves a paused game for level selection. On touch it hides the pause menu, refreshes volume and
 * lets the active scene's builder prepare. After 0.5 s it shows the interface, hides the levels
 * quickly and stops scene audio. After 1.5 s it slides the levels panel in, hides the sliders and
 * refreshes each level button's lock.
 */
using UnityEngine;

public class BotonPausaNiveles : MonoBehaviour
{
    public GameObject _pausa;
    public GameObject _interfaz;
    public GameObject _niveles;
    public GameObject _SliderGirar;
    public GameObject _SliderEscalar;


    void OnTouchDown()
    {
        _pausa.GetComponentInChildren<Animator>().SetBool("esconder", true);
        DatosJuego.CentroDatos().ActualizarVolumenEscena();
        OcultarPartes();
        // The two Invoke delays fix the order: the interface appears before the levels panel
        // slides in, and both wait for the pause menu to start hiding.
        Invoke("MostrarInterfaz", 0.5f);
        Invoke("MostrarNiveles", 1.5f);
    }

    void MostrarInterfaz()
    {
        _interfaz.SetActive(true);
        _niveles.GetComponent<Niveles>().DesactivarTodoRapido();
        DatosJuego.CentroDatos().ActualizarVolumenEscena();
        DatosJuego.CentroDatos().StopVolumenEscena();
    }

    void MostrarNiveles()
    {
        iTween.MoveTo(_niveles, new Vector3(0f, 0f, 1f), 0.5f);
        _niveles.GetComponent<Niveles>().ActivarTodo();
        if (_SliderEscalar != null)
        {
            _SliderEscalar.SetActive(false);
        }
        if (_SliderGirar != null)
        {
            _SliderGirar.SetActive(false);
        }

        // Lock states are refreshed after ActivarTodo, so buttons reflect the current
        // NivelBloqueo.
        BotonNivel[] niveles = _niveles.GetComponentsInChildren<BotonNivel>();
        for (int i = 0; i < niveles.Length; i++)
        {
            niveles[i].ActualizarBloqueo();
        }


    }

    void OcultarPartes()
    {
        // The builder is chosen by active scene name; in any other scene nothing is prepared.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Puzzles")
        {
            Camera.main.GetComponent<CrearPuzzle>().MostrarNivelesDesdePausa();
        }
        else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Memorias")
        {
            Camera.main.GetComponent<CrearMemorias>().MostrarNivelesDesdePausa();
        }
        else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Logicas")
        {
            Camera.main.GetComponent<CrearLogicas>().MostrarNivelesDesdePausa();
        }
    }
}
