/*
 * Runs a Unity memory game in which pieces are laid out in matching pairs, across five levels.
 * Awake reads the current level from DatosJuego and sets the board size and the number of boards
 * to clear. Start instantiates the board prefab for that level under the main camera's OnTouch
 * interface and calls IniciarPiezas, which picks distinct random pieces, places each one twice and
 * shuffles their positions. Each completed pair is reported through ColocarPiezas; when a board is
 * full, its pieces shrink away and IniciarPiezas runs again. Once contador reaches CantidadSerie,
 * NivelSuperado records progress and then either loads the title scene or shows the level list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class CrearMemorias : MonoBehaviour {

    /// <summary>
    /// Prefab assigned in the inspector. Start overwrites the prefab for the current level with its
    /// instantiated copy, so all later code works on the scene instance.
    /// </summary>
    public GameObject PiezaMemoria_6PARTES;
    public GameObject PiezaMemoria_12PARTES;
    public GameObject PiezaMemoria_16PARTES;
    public GameObject Nombre;
    public GameObject Marcador;
    public GameObject Ajustes;
    public GameObject Niveles;
    public GameObject LetrasNivelSuperado;
    /// <summary>
    /// Number of boards that must be cleared in this level. Awake sets it, and it is shown as the
    /// denominator on the marker.
    /// </summary>
    private int CantidadSerie;

    /// <summary>
    /// Boards cleared so far. Only ComprobarNivelSuperado increments it, and IniciarPiezas compares
    /// it with CantidadSerie.
    /// </summary>
    private int contador;
    private int Nivel;
    /// <summary>
    /// Pieces matched on the current board. It rises by two per pair and is reset by IniciarPiezas.
    /// </summary>
    private int PiezasColocadas;
    /// <summary>
    /// Total cells on the board. Every level gives it an even value, and half of it is the number
    /// of distinct pieces drawn.
    /// </summary>
    private int cantidadPiezas;
    private GameObject[] PiezasPosibles;
    private GameObject[] Piezas;
    /// <summary>
    /// Indices into PiezasPosibles, one per pair. They are made distinct before use.
    /// </summary>
    private int[] posiciones;
    /// <summary>
    /// Shared selection that callers set through SetPiezaActual; PonerCheck and PonerCancel mark it
    /// together with the object they receive.
    /// </summary>
    private GameObject PiezaActual;

    void Awake()
    {
        // Sacamos el datos que me interesan
        DatosJuego.CentroDatos().setTipoJuego(TipoJuego.MEMORIA);
        Nivel = DatosJuego.CentroDatos().RecuperarNivelActual();

        // comienza el juego
        contador = 0;

        // Numero de piezas totales
        cantidadPiezas = 6;
        // Levels 1 and 4 use 6 cells, levels 2 and 5 use 12, and level 3 uses 16. Any other level
        // keeps the default of 6.
        if (Nivel == 2) cantidadPiezas = 12;
        else if(Nivel == 3) cantidadPiezas = 16;
        else if (Nivel == 4) cantidadPiezas = 6;
        else if (Nivel == 5) cantidadPiezas = 12;

        // Cuantas vueltas tiene q dar
        CantidadSerie = 4;
        // Levels 1 and 4 need 4 boards, level 2 needs 3, and levels 3 and 5 need 2. Any other
        // level keeps the default of 4.
        if (Nivel == 2) CantidadSerie = 3;
        else if (Nivel == 3) CantidadSerie = 2;
        else if (Nivel == 4) CantidadSerie = 4;
        else if (Nivel == 5) CantidadSerie = 2;

        // Calling it here shows "0/N" before the first board appears and keeps Ajustes hidden
        // during the first layout.
        ActualizarMarcador();
    }

    void Start () {
        // Only the board for the current level is instantiated and parented to OnTouch.Interfaz.
        // The separate if chains act as one, because each tests a different value; for a level
        // outside 1–5, no board is created.
        if (Nivel == 1)
        {
            PiezaMemoria_6PARTES = Instantiate(PiezaMemoria_6PARTES, new Vector3(0f, 0.7f, 1f), Quaternion.identity);
            PiezaMemoria_6PARTES.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
        }
        else if(Nivel == 2)
        {
            PiezaMemoria_12PARTES = Instantiate(PiezaMemoria_12PARTES, new Vector3(0f, 0.7f, 1f), Quaternion.identity);
            PiezaMemoria_12PARTES.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
        }

        if(Nivel == 3)
        {
            PiezaMemoria_16PARTES = Instantiate(PiezaMemoria_16PARTES, new Vector3(0f, 0.7f, 1f), Quaternion.identity);
            PiezaMemoria_16PARTES.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
        }
        else if (Nivel == 4)
        {
            PiezaMemoria_6PARTES = Instantiate(PiezaMemoria_6PARTES, new Vector3(0f, 0.7f, 1f), Quaternion.identity);
            PiezaMemoria_6PARTES.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
        }

        if (Nivel == 5)
        {
            PiezaMemoria_12PARTES = Instantiate(PiezaMemoria_12PARTES, new Vector3(0f, 0.7f, 1f), Quaternion.identity);
            PiezaMemoria_12PARTES.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
        }

        IniciarPiezas();
    }

    /// <summary>
    /// Builds one board and is invoked again after each completed one. The order matters: indices
    /// are drawn and deduplicated, the pieces are copied into Piezas, and only then is
    /// PiezasPosibles released.
    /// </summary>
    void IniciarPiezas()
    {
        // Cojo las piezas todas
        PiezasPosibles = DatosJuego.CentroDatos().EstablecerPiezasPosibles(PiezasPosibles);

        // saco unos numeros aleatorios para sacar unas piezas
        posiciones = new int[cantidadPiezas / 2];
        for (int i = 0; i < (cantidadPiezas / 2); i++)
        {
            // Random.Range with int arguments excludes the upper bound, so each index falls in
            // 0..Length-1. Duplicates can occur here and are removed next.
            posiciones[i] = Random.Range(0, PiezasPosibles.Length);
        }

        // Finding distinct values needs at least cantidadPiezas/2 candidates, which is up to 8 on
        // level 3; with fewer, the retry loop cannot finish.
        EliminarRepetidos(posiciones);

        // Creamos la lista de piezas necesarias
        Piezas = new GameObject[cantidadPiezas / 2];
        CrearListaPiezas();

        // Borro las iniciales
        PiezasPosibles = null;
        // The array reference is dropped before unloading, so assets referenced only by the
        // candidates can be freed.
        Resources.UnloadUnusedAssets();

        // comenzamos el juego
        PiezasColocadas = 0;

        // Example on level 2, where CantidadSerie is 3: after three boards contador is 3, so the
        // next call goes to NivelSuperado after one second instead of building a board.
        if (contador < CantidadSerie)
        {
            if (Nivel == 1)
            {
                CrearMemoria6(PiezaMemoria_6PARTES);
            }
            else if (Nivel == 2)
            {
                CrearMemoria12(PiezaMemoria_12PARTES);
            }
            else if (Nivel == 3)
            {
                CrearMemoria16(PiezaMemoria_16PARTES);
            }
            else if (Nivel == 4)
            {
                CrearMemoria6(PiezaMemoria_6PARTES);
            }
            else if (Nivel == 5)
            {
                CrearMemoria12(PiezaMemoria_12PARTES);
            }
        }
        else
        {
            Invoke("NivelSuperado", 1f);
        }
    }

    /// <summary>
    /// Calls Crear for slots 1–6, giving each of the three chosen pieces two slots. It then
    /// shuffles the slots' positions through DesordenarPiezas.
    /// </summary>
    void CrearMemoria6(GameObject PiezaConTipo)
    {
        PiezaConTipo.GetComponent<Memoria6>().Crear(1, Piezas[0]);
        PiezaConTipo.GetComponent<Memoria6>().Crear(2, Piezas[0]);
        PiezaConTipo.GetComponent<Memoria6>().Crear(3, Piezas[1]);
        PiezaConTipo.GetComponent<Memoria6>().Crear(4, Piezas[1]);
        PiezaConTipo.GetComponent<Memoria6>().Crear(5, Piezas[2]);
        PiezaConTipo.GetComponent<Memoria6>().Crear(6, Piezas[2]);

        // Desordenamos las piezas de sitio
        List<GameObject> listaPiezas = PiezaConTipo.GetComponent<Memoria6>().ObtenerLista();
        DesordenarPiezas(listaPiezas);
    }

    /// <summary>
    /// Same pattern with 12 slots and six pieces. Piezas holds six entries, because cantidadPiezas
    /// is 12 on levels 2 and 5.
    /// </summary>
    void CrearMemoria12(GameObject PiezaConTipo)
    {
        PiezaConTipo.GetComponent<Memoria12>().Crear(1, Piezas[0]);
        PiezaConTipo.GetComponent<Memoria12>().Crear(2, Piezas[0]);
        PiezaConTipo.GetComponent<Memoria12>().Crear(3, Piezas[1]);
        PiezaConTipo.GetComponent<Memoria12>().Crear(4, Piezas[1]);
        PiezaConTipo.GetComponent<Memoria12>().Crear(5, Piezas[2]);
        PiezaConTipo.GetComponent<Memoria12>().Crear(6, Piezas[2]);
        PiezaConTipo.GetComponent<Memoria12>().Crear(7, Piezas[3]);
        PiezaConTipo.GetComponent<Memoria12>().Crear(8, Piezas[3]);
        PiezaConTipo.GetComponent<Memoria12>().Crear(9, Piezas[4]);
        PiezaConTipo.GetComponent<Memoria12>().Crear(10, Piezas[4]);
        PiezaConTipo.GetComponent<Memoria12>().Crear(11, Piezas[5]);
        PiezaConTipo.GetComponent<Memoria12>().Crear(12, Piezas[5]);

        // Desordenamos las piezas de sitio
        List<GameObject> listaPiezas = PiezaConTipo.GetComponent<Memoria12>().ObtenerLista();
        DesordenarPiezas(listaPiezas);
    }

    /// <summary>
    /// Same pattern with 16 slots and eight pieces, used only on level 3.
    /// </summary>
    void CrearMemoria16(GameObject PiezaConTipo)
    {
        PiezaConTipo.GetComponent<Memoria16>().Crear(1, Piezas[0]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(2, Piezas[0]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(3, Piezas[1]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(4, Piezas[1]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(5, Piezas[2]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(6, Piezas[2]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(7, Piezas[3]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(8, Piezas[3]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(9, Piezas[4]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(10, Piezas[4]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(11, Piezas[5]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(12, Piezas[5]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(13, Piezas[6]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(14, Piezas[6]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(15, Piezas[7]);
        PiezaConTipo.GetComponent<Memoria16>().Crear(16, Piezas[7]);

        // Desordenamos las piezas de sitio
        List<GameObject> listaPiezas = PiezaConTipo.GetComponent<Memoria16>().ObtenerLista();
        DesordenarPiezas(listaPiezas);
    }

    public void SetPiezaActual(GameObject ob)
    { PiezaActual = ob; }

    public GameObject GetPiezaActual()
    { return PiezaActual; }

    /// <summary>
    /// Runs after every pair but acts only when PiezasColocadas equals cantidadPiezas exactly. It
    /// then counts a board, refreshes the marker, shrinks the pieces one after another and
    /// re-invokes IniciarPiezas after the last shrink ends.
    /// </summary>
    void ComprobarNivelSuperado()
    {
        if (Nivel == 1 || Nivel == 4)
        {
            if (PiezasColocadas == cantidadPiezas)
            {
                contador++;
                ActualizarMarcador();

                // Ocultamos las piezas
                List<GameObject> listPiezas = PiezaMemoria_6PARTES.GetComponent<Memoria6>().ObtenerLista();
                // With 6 pieces, the shrinks start at 1.0, 1.2 … 2.0 s, and the loop leaves delay
                // at 2.2. IniciarPiezas is therefore invoked at 2.2 + 0.2 + 0.1 = 2.5 s.
                float delay = 1, dur = 0.2f;
                foreach (GameObject ob in listPiezas)
                {
                    StartCoroutine(EscalarPieza(ob, new Vector3(0f, 0f, 1f), delay, dur));
                    delay += dur;
                }

                Invoke("IniciarPiezas", delay + dur + 0.1f);
            }

        }
        else if (Nivel == 2 || Nivel == 5)
        {
            if (PiezasColocadas == cantidadPiezas)
            {
                contador++;
                ActualizarMarcador();

                // Ocultamos las piezas
                List<GameObject> listPiezas = PiezaMemoria_12PARTES.GetComponent<Memoria12>().ObtenerLista();
                // With 12 pieces, delay ends at 1 + 12 × 0.1 = 2.2, so the next board starts at
                // 2.4 s.
                float delay = 1, dur = 0.1f;
                foreach (GameObject ob in listPiezas)
                {
                    StartCoroutine(EscalarPieza(ob, new Vector3(0f, 0f, 1f), delay, dur));
                    delay += dur;
                }

                Invoke("IniciarPiezas", delay + dur + 0.1f);
            }

        }
        else if (Nivel == 3)
        {
            if (PiezasColocadas == cantidadPiezas)
            {
                contador++;
                ActualizarMarcador();

                // Ocultamos las piezas
                List<GameObject> listPiezas = PiezaMemoria_16PARTES.GetComponent<Memoria16>().ObtenerLista();
                float delay = 1, dur = 0.1f;
                foreach (GameObject ob in listPiezas)
                {
                    StartCoroutine(EscalarPieza(ob, new Vector3(0f, 0f, 1f), delay, dur));
                    delay += dur;
                }

                Invoke("IniciarPiezas", delay + dur + 0.1f);
            }
        }
    }

    /// <summary>
    /// Waits for delay and then starts the iTween move and scale together, so both finish over the
    /// same duracion.
    /// </summary>
    IEnumerator MoverPieza(GameObject ob, Vector3 pos, Vector3 esca, float delay, float duracion)
    {
        yield return new WaitForSeconds(delay);
        iTween.MoveTo(ob, pos, duracion);
        iTween.ScaleTo(ob, esca, duracion);
    }

    IEnumerator EscalarPieza(GameObject ob, Vector3 esca, float delay, float duracion)
    {
        yield return new WaitForSeconds(delay);
        iTween.ScaleTo(ob, esca, duracion);
    }

    /// <summary>
    /// Adds two because one call stands for one completed pair. The name is shown before the
    /// completion check runs.
    /// </summary>
    public void ColocarPiezas(string nombreActual)
    {
        PiezasColocadas += 2;

        PonerNombreActual(nombreActual);
        ComprobarNivelSuperado();
    }

    void PonerNombreActual(string nombreActual)
    {
        // The label slides to a fixed spot below the board. Its text is set before
        // ActualizarFormato, so the letters are formatted and animated with the new name.
        Vector3 posi = new Vector3(0f, -4.27f, 1f);
        iTween.MoveTo(Nombre, posi, 0.6f);

        Nombre.GetComponent<TextMeshPro>().text = nombreActual;
        Nombre.GetComponent<Formato>().ActualizarFormato();
        Nombre.GetComponent<Formato>().AnimarLetras(posi);
    }

    /// <summary>
    /// Needs posiciones to be filled and PiezasPosibles to be still loaded, so it runs before the
    /// candidates are released.
    /// </summary>
    void CrearListaPiezas()
    {
        for (int i = 0; i < Piezas.Length; i++)
        {
            // Pongo cada pieza
            Piezas[i] = PiezasPosibles[posiciones[i]];
        }
    }

    /// <summary>
    /// Shuffles the board by handing each piece, in list order, a position drawn at random from the
    /// current positions. The pieces themselves are not reordered in the list.
    /// </summary>
    void DesordenarPiezas(List<GameObject> listaPiezas)
    {
        // A copy is made so that removing entries during the draw does not alter the board's own
        // list.
        List<GameObject> copiaListaPiezas = new List<GameObject>();

        // COpio las piezas
        foreach (GameObject ob in listaPiezas)
        {
            copiaListaPiezas.Add(ob);
        }


        // Creo un lista de posiciones
        List<Vector3> listaPosiciones = new List<Vector3>();
        int indice = 0;
        // Each pass removes one random entry, so listaPosiciones ends up as a random permutation
        // with the same count. For example, positions A, B, C might come out as C, A, B.
        while (copiaListaPiezas.Count > 0)
        {
            int random = Random.Range(0, copiaListaPiezas.Count);
            listaPosiciones.Add(copiaListaPiezas[random].transform.position);
            copiaListaPiezas.RemoveAt(random);
        }

        // Se les da a todas el tamaño 0
        foreach (GameObject ob in listaPiezas)
        {
            // Pieces are set to zero scale first, so each one reappears growing to escaPie at its
            // new position.
            ob.transform.localScale = new Vector3(0f, 0f, 1f);
            indice++;
        }

        // Se cambia su posicion
        indice = 0;
        // Moves are staggered by dur: 0.25 s on level 1 and 0.15 s otherwise. Levels 1 and 4 use a
        // 0.2 square scale, and the others use 0.18 by 0.16.
        float delay = 0f, dur = 0.15f;
        if(Nivel == 1) dur = 0.25f;
        Vector3 escaPie = new Vector3(0.18f, 0.16f, 1f);
        if (Nivel == 1 || Nivel == 4) escaPie = new Vector3(0.2f, 0.2f, 1f);

        foreach (GameObject ob in listaPiezas)
        {
            StartCoroutine(MoverPieza(ob, listaPosiciones[indice], escaPie, delay, dur));
            delay += dur;
            indice++;
        }
        
        // Se muestra ajustes
        if(Nivel == 3)
            Invoke("ActivarAjustes", 2.5f);
        else
            Invoke("ActivarAjustes", 2f);
    }

    void ActivarAjustes()
    { Ajustes.SetActive(true); }


    /// <summary>
    /// Cambia los elementos repetidos del vector por otros aleatorios
    /// </summary>
    void EliminarRepetidos(int[] vec)
    {
        // Index 0 is never changed, but every other index is redrawn until it differs from all
        // other entries. For example, [2,2,5] becomes something like [2,4,5], because vec[1] is
        // redrawn until it is neither 2 nor 5.
        for(int i = 1; i < vec.Length; i++)
        {
            bool repetido = false;
            do
            {
                repetido = false;
                // Buscamos si se repite
                for(int j = 0; j < vec.Length; j++)
                {
                    if (i != j && vec[i] == vec[j])
                    {
                        repetido = true;
                    }
                }
                
                if(repetido)
                {
                    vec[i] = Random.Range(0, PiezasPosibles.Length);
                }
                else
                {
                    repetido = false;
                }

            } while (repetido);
        }
    }

    /// <summary>
    /// Marks both the given object and PiezaActual through DatosJuego without sound. PonerCancel
    /// does the same with the cancel mark.
    /// </summary>
    public void PonerCheck(GameObject obj)
    {
        DatosJuego.CentroDatos().PonerCheckSinSonido(obj);
        DatosJuego.CentroDatos().PonerCheckSinSonido(PiezaActual);
    }

    public void PonerCancel(GameObject obj)
    {
        DatosJuego.CentroDatos().PonerCancel(obj);
        DatosJuego.CentroDatos().PonerCancel(PiezaActual);
    }

    /// <summary>
    /// Shows "cleared/total", for example "1/3". It also hides Ajustes, which stays hidden through
    /// the board change until DesordenarPiezas invokes ActivarAjustes again.
    /// </summary>
    public void ActualizarMarcador()
    {
        Marcador.GetComponent<TextMeshProUGUI>().text = contador.ToString() + "/" + CantidadSerie.ToString();

        Ajustes.SetActive(false);
    }

    public int GetLevel()
    { return Nivel; }


    /// <summary>
    /// Records progress for this level, hides the in-game UI, shows the banner and plays the sound
    /// when Volumen is 1. After four seconds it continues to the title scene on level 5 or to the
    /// level list otherwise.
    /// </summary>
    public void NivelSuperado()
    {
        DatosJuego.CentroDatos().ActualizarProgreso(Nivel);
        Ajustes.SetActive(false);
        Marcador.SetActive(false);

        MostrarLetrasLevelSuperado();

        // Se pone audio
        if (DatosJuego.CentroDatos().Volumen == 1 /*Cuando el volumen general está activo*/)
        {
            // The clip is loaded from the Resources path FX/Superado on each call, and the cast
            // with "as" yields null if the asset is not an AudioClip.
            LetrasNivelSuperado.GetComponent<AudioSource>().clip = Resources.Load("FX/Superado") as AudioClip;
            LetrasNivelSuperado.GetComponent<AudioSource>().volume = 0.3f;
            LetrasNivelSuperado.GetComponent<AudioSource>().Play();
        }


        if (Nivel == 5)
        {
            Invoke("IrPortada", 4f);
        }
        else
        {
            Invoke("MostrarNiveles", 4f);
        }
    }

    /// <summary>
    /// Hides the in-game UI and destroys the name label and this level's board after 0.1 s.
    /// </summary>
    public void MostrarNivelesDesdePausa()
    {
        Ajustes.SetActive(false);
        Marcador.SetActive(false);

        // Borramos las piezas
        Destroy(Nombre.gameObject, 0.1f);
        if (Nivel == 1 || Nivel == 4)
            Destroy(PiezaMemoria_6PARTES, 0.1f);
        else if(Nivel == 2 || Nivel == 5)
            Destroy(PiezaMemoria_12PARTES, 0.1f);
        else if(Nivel == 3)
            Destroy(PiezaMemoria_16PARTES, 0.1f);
    }

    void IrPortada()
    {
        SceneManager.LoadScene("Portada");
    }

    void MostrarNiveles()
    {
        // Slides the level list to the origin over 0.5 s and activates its contents at the same
        // time.
        iTween.MoveTo(Niveles, new Vector3(0f, 0f, 1f), 0.5f);
        Niveles.GetComponent<Niveles>().ActivarTodo();
    }

    void MostrarLetrasLevelSuperado()
    {
        Vector3 posi = new Vector3(0f, 0f, 1f);
        iTween.MoveTo(LetrasNivelSuperado, posi, 0.6f);
        LetrasNivelSuperado.GetComponent<Formato>().ActualizarFormato();
        LetrasNivelSuperado.GetComponent<Formato>().AnimarLetras(posi);
    }
}
