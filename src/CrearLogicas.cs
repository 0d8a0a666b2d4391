/*
 * Runs one session of the logic minigame. Awake records the game type, reads the saved level and
 * picks which of the two score labels is visible. Start instantiates that level's piece prefab
 * under the main camera's OnTouch interface and sets how many answers finish the series. Piece
 * components then call the Siguiente* methods, which count an answer, redraw the score and either
 * reset the same piece or end the level. Ending waits one second, saves progress, hides the HUD,
 * animates the success letters and, four seconds later, loads the title scene after level 5 or
 * slides in the level panel otherwise.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(Volumen))]
public class CrearLogicas : MonoBehaviour {

    /// <summary>
    /// Read from the saved data in Awake; only values 1 to 5 create a piece in Start, so any other
    /// value leaves PiezaActual and CantidadSerie as set in the inspector.
    /// </summary>
    public int Nivel;
    /// <summary>
    /// Every forwarding method and both teardown paths dereference this, so it must point at a live
    /// piece with the right component before they are called.
    /// </summary>
    public GameObject PiezaActual;
    /// <summary>
    /// Tipo1 is level 1, Tipo2 the second part of level 1, Tipo3 level 2 and IniciarNuevo, Tipo4
    /// level 3, Tipo5 level 4 and Tipo6 level 5.
    /// </summary>
    public GameObject PiezaLogica_Tipo1;
    public GameObject PiezaLogica_Tipo2;
    public GameObject PiezaLogica_Tipo3;
    public GameObject PiezaLogica_Tipo4;
    public GameObject PiezaLogica_Tipo5;
    public GameObject PiezaLogica_Tipo6;
    /// <summary>
    /// Both labels always receive the same text; only their active flags decide which one the
    /// player sees.
    /// </summary>
    public GameObject Marcador;
    public GameObject Marcador2;
    public GameObject Ajustes;
    public GameObject Niveles;
    public GameObject LetrasNivelSuperado;
    public GameObject Nombre;
    /// <summary>
    /// Answers needed to finish, set in Start to 9, 12, 10, 15 and 12 for levels 1 to 5.
    /// </summary>
    public int CantidadSerie;
    /// <summary>
    /// Only the Siguiente* methods increment this, and nothing here resets it after Awake.
    /// </summary>
    public int contador;

    void Awake()
    {
        DatosJuego.CentroDatos().setTipoJuego(TipoJuego.LOGICA);

        //Ponemos el marcador al actual
        Marcador.SetActive(true);
        Marcador2.SetActive(false);

        //Recuperamos el nivel actual
        Nivel = DatosJuego.CentroDatos().RecuperarNivelActual();

        //En los niveles 4 y 5 el marcador va en la parte superior
        if (Nivel == 4 || Nivel == 5)
        {
            Marcador2.SetActive(true);
            Marcador.SetActive(false);
        }

        // Awake runs before Start, so the first score drawn in Start already shows zero.
        contador = 0;
    }

    void Start ()
    
	{

        if (Nivel == 1)
        {
            CantidadSerie = 9;
            // The prefab is created at z 1 and then reparented under the OnTouch interface;
            // assigning transform.parent keeps its world position.
            PiezaActual = Instantiate(PiezaLogica_Tipo1, new Vector3(0f, 0f, 1f), Quaternion.identity);
            PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
        }

        else if (Nivel == 2)
        {
            CantidadSerie = 12;
            PiezaActual = Instantiate(PiezaLogica_Tipo3, new Vector3(0f, 0f, 1f), Quaternion.identity);
            PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
        }

        else if (Nivel == 3)
        {
            CantidadSerie = 10;
            PiezaActual = Instantiate(PiezaLogica_Tipo4, new Vector3(0f, 0f, 1f), Quaternion.identity);
            PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
        }

        else if (Nivel == 4)
        {
            CantidadSerie = 15;
            PiezaActual = Instantiate(PiezaLogica_Tipo5, new Vector3(0f, 0f, 1f), Quaternion.identity);
            PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
        }

        else if (Nivel == 5)
        {
            CantidadSerie = 12;
            PiezaActual = Instantiate(PiezaLogica_Tipo6, new Vector3(0f, 0f, 1f), Quaternion.identity);
            PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
        }

        //Actualizamos el marcador
        ActualizarMarcador();
    }

    /// <summary>
    /// Swaps in a fresh Tipo3 piece and redraws the score, but contador is not reset, so the count
    /// carries over.
    /// </summary>
    public void IniciarNuevo ()
    {
        Destroy(PiezaActual.gameObject);

        PiezaActual = Instantiate(PiezaLogica_Tipo3, new Vector3(0f, 0f, 1f), Quaternion.identity);
        PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;

        //Actualizamos el marcador
        ActualizarMarcador();
    }

    /// <summary>
    /// Invoke calls by method name, so renaming either target silently stops the swap. The old
    /// piece goes at 0.5 s and the Tipo2 piece appears at 1 s, and in between PiezaActual refers to
    /// a destroyed object.
    /// </summary>
    public void Level1Parte2 ()
    {
        Invoke("PrimeroLevel1Parte2", 0.5f);
        Invoke("SeguirLevel1Parte2", 1f);
    }

    void PrimeroLevel1Parte2 ()
    {
        Destroy(PiezaActual.gameObject);
    }

    /// <summary>
    /// Unlike Start and IniciarNuevo, this does not redraw the score.
    /// </summary>
    void SeguirLevel1Parte2()
    {
        PiezaActual = Instantiate(PiezaLogica_Tipo2, new Vector3(0f, 0f, 1f), Quaternion.identity);
        PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
    }

    /// <summary>
    /// This and the next two forwarders need a PiezaLogica component on the current piece.
    /// </summary>
    public void CambiarPieza ()
    {
        PiezaActual.GetComponent<PiezaLogica>().CambiarPieza();
    }

    public GameObject ObtenerPiezaObjetivo ()
    {
        return PiezaActual.GetComponent<PiezaLogica>().ObtenerPiezaObjetivo();
    }

    public bool ComprobarPiezaAdecuada ()
    {
        return PiezaActual.GetComponent<PiezaLogica>().ComprobarPiezaAdecuada();
    }

    /// <summary>
    /// Only level 1 passes the answer on; at any other level the call does nothing.
    /// </summary>
    public void Siguiente (GameObject al)
    {
        if (Nivel == 1)
        {
            PiezaActual.GetComponent<PiezaLogica>().Siguiente(al);
        }
    }

    /// <summary>
    /// With contador 3 and CantidadSerie 9 both labels read "3/9". When the two are equal, the
    /// settings button is hidden as well.
    /// </summary>
    public void ActualizarMarcador ()
    {
        Marcador.GetComponent<TextMeshProUGUI>().text = contador.ToString() + "/" + CantidadSerie.ToString();
        Marcador2.GetComponent<TextMeshProUGUI>().text = contador.ToString() + "/" + CantidadSerie.ToString();

        if (contador == CantidadSerie)
        {
            //Ocultamos los ajustes
            Ajustes.SetActive(false);
        }
    }

    /// <summary>
    /// With CantidadSerie 9, the ninth increment makes contador 9 and this returns false, which
    /// ends the level.
    /// </summary>
    public bool QuedanPiezas ()
    {
        if (contador < CantidadSerie)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The three Siguiente* methods share one pattern and differ only in the piece component they
    /// reset. The counter is raised before the check, so the final correct answer triggers the
    /// finish rather than another reset.
    /// </summary>
    public void SiguienteIntruso ()
    {
        contador++;

        ActualizarMarcador();

        if (QuedanPiezas ())
        {
            PiezaActual.GetComponent<PiezaLogicaIntruso>().Reiniciar();
        }
        else
        {
            NivelSuperado();
        }
    }

    public void SiguienteCantidad ()
    {
        contador++;

        ActualizarMarcador();

        if (QuedanPiezas())
        {
            PiezaActual.GetComponent<PiezaLogicaCantidad>().Reiniciar();
        }
        else
        {
            // Only the quantity piece is told to disappear before the delayed finish.
            PiezaActual.GetComponent<PiezaLogicaCantidad>().Desaparecer();
            NivelSuperado();
        }
    }

    public void SiguienteSuma ()
    {
        contador++;

        ActualizarMarcador();

        if (QuedanPiezas())
        {
            PiezaActual.GetComponent<PiezaLogicaSuma>().Reiniciar();
        }
        else
        {
            NivelSuperado();
        }
    }

    void IrAPortada()
    {
        // LoadScene looks the scene up by name, so a scene called Portada must be included in the
        // build.
        SceneManager.LoadScene("Portada");
    }

    public void NivelSuperado ()
    {
        // The work runs one second later through a name-based Invoke, so the lower-case method
        // must keep its exact name.
        Invoke("nivelSuperado", 1f);        
    }

    public void nivelSuperado ()
    {
        //Actualizamos el registro del jugador
        DatosJuego.CentroDatos().ActualizarProgreso(Nivel);

        //Ocultamos el marcador - no queremos que el usuario lo vea
        Ajustes.SetActive(false);
        Marcador.SetActive(false);
        Marcador2.SetActive(false);
        Nombre.SetActive(false);
        
        // The piece is removed 0.3 s after this call rather than at once.
        Destroy(PiezaActual.gameObject, 0.3f);

        MostrarLetrasLevelSuperado ();

        //Ponemos sonido a las letras
        if (DatosJuego.CentroDatos().Volumen == 1f)
        {
            // The sound plays only when the stored volume is exactly 1; any other value, including
            // partial volumes, keeps it silent. The clip is loaded from Resources each time.
            LetrasNivelSuperado.GetComponent<AudioSource>().clip = Resources.Load("FX/Superado") as AudioClip;
            LetrasNivelSuperado.GetComponent<AudioSource>().volume = 0.3f;
            LetrasNivelSuperado.GetComponent<AudioSource>().Play();
        }

        //Si es el último nivel nos volvemos a la portada
        if (Nivel == 5)
        {
            // Both branches wait four seconds after the success letters start moving.
            Invoke("IrAPortada", 4f);
        }
        else
        {
            Invoke("MostrarNiveles", 4f);
        }
    }

    /// <summary>
    /// Hides the same HUD as the end of a level and removes the piece after 0.1 s, but saves no
    /// progress and moves no panel.
    /// </summary>
    public void MostrarNivelesDesdePausa ()
    {
        //Hacemos desaparecer las letras laterales
        Ajustes.SetActive(false);
        Marcador.SetActive(false);
        Marcador2.SetActive(false);
        Nombre.SetActive(false);

        Destroy(PiezaActual.gameObject, 0.1f);
    }

    void MostrarNiveles ()
    {
        //Movemos el panel de niveles a su posición
        iTween.MoveTo(Niveles, new Vector3(0f, 0f, 1f), 0.5f);

        //Mostramos todos los niveles habilitados
        Niveles.GetComponent<Niveles>().ActivarTodo();
    }

    /// <summary>
    /// The letters are moved over 0.6 s and then reformatted and animated toward the same target.
    /// </summary>
    void MostrarLetrasLevelSuperado ()
    {
        //Posición deseada
        Vector3 pos = new Vector3(0f, 0f, 1f);

        iTween.MoveTo(LetrasNivelSuperado, pos, 0.6f);

        LetrasNivelSuperado.GetComponent<Formato>().ActualizarFormato();
        LetrasNivelSuperado.GetComponent<Formato>().AnimarLetras(pos);
    }

    /// <summary>
    /// Takes the label text from the current piece and moves it to (6, -1.5, 1). It uses
    /// AnimarLetrasSinQuitar, whereas the level 5 label uses AnimarLetras.
    /// </summary>
    public void PonerNombreActualNivel1 ()
    {
        //Obtenemos la cadena de caracteres correspondiente
        string letrasActuales = PiezaActual.GetComponent<PiezaLogica>().GetNombrePiezaActual();

        //Llevamos las letras a su posición central
        Vector3 pos = new Vector3(6f, -1.5f, 1f);

        iTween.MoveTo(Nombre, pos, 0.6f);

        Nombre.GetComponent<TextMeshPro>().text = letrasActuales;

        Nombre.GetComponent<Formato>().ActualizarFormato();
        Nombre.GetComponent<Formato>().AnimarLetrasSinQuitar (pos);
    }

    /// <summary>
    /// The current piece's voice clip replaces whatever the main camera's AudioSource holds. Unlike
    /// the success sound, it ignores the volume setting.
    /// </summary>
    public void PonerVozActualNivel1 ()
    {
        AudioClip vozActual = PiezaActual.GetComponent<PiezaLogica>().GetVozPiezaActual ();

        Camera.main.GetComponent<AudioSource>().clip = vozActual;
        Camera.main.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// The body is empty, so calling this has no effect.
    /// </summary>
    public void PonerNombreActualNivel2 ()
    {

    }

    /// <summary>
    /// Maps the numbers 1 to 9 and the current language to an uppercase word, for example 4 with
    /// CASTELLANO gives "CUATRO". Any other number or language leaves the string empty, and the
    /// label is then animated showing no text.
    /// </summary>
    public void PonerNombreActualNivel5 (int numResultado)
    {
        //Obtenemos la cadena de caracteres correspondiente
        string letrasActuales = string.Empty;

        if (numResultado == 1 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            letrasActuales = "UN";
        }

        else if (numResultado == 1 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            letrasActuales = "ONE";
        }

        else if (numResultado == 1 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CASTELLANO)
        {
            letrasActuales = "UNO";
        }

        else if (numResultado == 2 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            // Catalan and Castellano share the words for 2 and 3.
            letrasActuales = "DOS";
        }

        else if (numResultado == 2 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            letrasActuales = "TWO";
        }

        else if (numResultado == 2 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CASTELLANO)
        {
            letrasActuales = "DOS";
        }

        else if (numResultado == 3 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            letrasActuales = "TRES";
        }

        else if (numResultado == 3 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            letrasActuales = "THREE";
        }

        else if (numResultado == 3 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CASTELLANO)
        {
            letrasActuales = "TRES";
        }

        else if (numResultado == 4 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            letrasActuales = "QUATRE";
        }

        else if (numResultado == 4 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            letrasActuales = "FOUR";
        }

        else if (numResultado == 4 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CASTELLANO)
        {
            letrasActuales = "CUATRO";
        }

        else if (numResultado == 5 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            letrasActuales = "CINC";
        }

        else if (numResultado == 5 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            letrasActuales = "FIVE";
        }

        else if (numResultado == 5 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CASTELLANO)
        {
            letrasActuales = "CINCO";
        }

        else if (numResultado == 6 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            letrasActuales = "SIS";
        }

        else if (numResultado == 6 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            letrasActuales = "SIX";
        }

        else if (numResultado == 6 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CASTELLANO)
        {
            letrasActuales = "SEIS";
        }

        else if (numResultado == 7 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            letrasActuales = "SET";
        }

        else if (numResultado == 7 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            letrasActuales = "SEVEN";
        }

        else if (numResultado == 7 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CASTELLANO)
        {
            letrasActuales = "SIETE";
        }

        else if (numResultado == 8 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            letrasActuales = "VUIT";
        }

        else if (numResultado == 8 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            letrasActuales = "EIGHT";
        }

        else if (numResultado == 8 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CASTELLANO)
        {
            letrasActuales = "OCHO";
        }

        else if (numResultado == 9 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            letrasActuales = "NOU";
        }

        else if (numResultado == 9 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            letrasActuales = "NINE";
        }

        else if (numResultado == 9 && DatosJuego.CentroDatos().Idioma == IdiomaJuego.CASTELLANO)
        {
            letrasActuales = "NUEVE";
        }

        //Llevamos las letras a su posición central
        Vector3 pos = new Vector3(1.8f, 5.5f, 1f);

        // The level 5 label goes to (1.8, 5.5, 1), unlike the level 1 position.
        iTween.MoveTo(Nombre, pos, 0.6f);

        Nombre.GetComponent<TextMeshPro>().text = letrasActuales;

        Nombre.GetComponent<Formato>().ActualizarFormato();
        Nombre.GetComponent<Formato>().AnimarLetras(pos);
    }
}
