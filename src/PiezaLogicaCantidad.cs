/*
 * Builds a counting round on a fixed set of scene slots. Each slot gets a sprite and a voice clip
 * copied from candidate objects that DatosJuego.CentroDatos() supplies, and the public solucion
 * field holds how many shown pieces match what is asked. CrearPiezas picks one of three modes from
 * the contador of the CrearLogicas component on the main camera: one repeated piece below 5, a
 * named piece mixed with distinct others below 10, and a category with intruders from 10 up. Each
 * mode fills PiezasPosibles and the index array posiciones, removes duplicate indices, copies
 * sprites and clips onto Piezas, clears PiezasPosibles, and lays the shown slots out from a fixed
 * table of positions and scales. Reiniciar plays the disappear animation and rebuilds the round
 * two seconds later.
 */
using UnityEngine;

/// <summary>
/// Needs a main camera carrying CrearLogicas and a Titulo object with a TextMeshPro component. Each
/// entry of Piezas needs an AudioSource plus a child SpriteRenderer and a child Animator.
/// </summary>
public class PiezaLogicaCantidad : MonoBehaviour
{
    /// <summary>
    /// Scene slots reused every round. Equal mode can show up to 9 of them and group mode writes
    /// exactly 9, so a Piezas array of exactly nine entries fits every mode. In the first two
    /// modes, slots past the count shown are deactivated.
    /// </summary>
    public GameObject[] Piezas;//piezas del puzzle
    /// <summary>
    /// Count of shown pieces that match the request. CrearPiezas sets it to 1..9, because the int
    /// Random.Range excludes its maximum. Distinct mode then overwrites it with 1..5, and group
    /// mode with 1..7.
    /// </summary>
    public int solucion;
    public TipoPiezas Tipo;//tipo de piezas
    /// <summary>
    /// Shown by distinct and group modes, which write either the piece name or the category name on
    /// it.
    /// </summary>
    public GameObject Titulo;

    private string TipoPiezaPedida;//cojemos el tipo de pieza que nos pide: ejemplo: nos pide rojo
    private string IDPiezaPedida;//Nos pide la solucion que buscamos: ejemplo: Nos pide un cuadrado

    /// <summary>
    /// Candidate objects for the current round. They are fetched from DatosJuego on each build and
    /// set to null once their sprites and clips are copied. In group mode this field is swapped
    /// mid-build from the counted set to the intruder set.
    /// </summary>
    private GameObject[] PiezasPosibles;
    /// <summary>
    /// Indices into PiezasPosibles. After EliminarRepetidos every entry is distinct, and in
    /// distinct mode entry 0 is the piece named in the title.
    /// </summary>
    private int[] posiciones;
    /// <summary>
    /// Group-mode picks: solucion of them come from the counted set, and 9 minus solucion come from
    /// the intruder set. They are joined and shuffled into the nine slots.
    /// </summary>
    private GameObject[] Piezas_Buenas;
    private GameObject[] Piezas_Malas;

    public Vector3[] Posiciones;



    // Use this for initialization
    void Start()
    {
        CrearPiezas();
    }





    /// <summary>
    /// Only starts the disappear animation on every slot; unlike Reiniciar it schedules no new
    /// round.
    /// </summary>
    public void Desaparecer()
    {
        for (int i = 0; i < Piezas.Length; i++)
        {
            Piezas[i].GetComponentInChildren<Animator>().SetBool("desaparecer", true);
        }
    }

    /// <summary>
    /// Starts the disappear animation and schedules a rebuild. The slots keep their old sprites and
    /// clips until CrearPiezas runs.
    /// </summary>
    public void Reiniciar()
    {
        for (int i = 0; i < Piezas.Length; i++)
        {
            Piezas[i].GetComponentInChildren<Animator>().SetBool("desaparecer", true);
        }

        // Invoke finds the method by its name string, so renaming CrearPiezas would stop the
        // restart. The 2 second delay lets the disappear animation run before the slots are
        // refilled.
        Invoke("CrearPiezas", 2f);
    }


    /// <summary>
    /// Builds one round: resets the slots, then picks a mode from the counter that is read from the
    /// main camera.
    /// </summary>
    private void CrearPiezas()
    {
        // Gives 1..9. Distinct and group modes overwrite this value, so only equal mode uses it.
        solucion = Random.Range(1, 10);
        for (int i = 0; i < Piezas.Length; i++)
        {
            // Turning each slot off and on again shows any slot hidden by the previous round, and
            // makes Unity run its disable and enable handling before it is refilled.
            Piezas[i].SetActive(false);
            Piezas[i].SetActive(true);
        }

        //cojemos los datos de piezas expertantes que tenemos en el juego
        if (Camera.main.GetComponent<CrearLogicas>().contador < 5)
        {
            // A counter below 5 gives equal mode, 5..9 gives distinct mode, and 10 or more gives
            // group mode.
            CrearPiezasIguales();
        }
        else if (Camera.main.GetComponent<CrearLogicas>().contador < 10)
        {
            CrearPiezasDistintas();
        }
        else
        {
            CrearPiezasGrupos();
        }
    }


    /// <summary>
    /// Equal mode: one randomly chosen candidate is shown solucion times and nothing else. This
    /// mode does not touch Titulo.
    /// </summary>
    private void CrearPiezasIguales()
    {
        // The current field is passed in and the returned array is stored back into it.
        PiezasPosibles = DatosJuego.CentroDatos().EstablecerPiezasPosiblesCantidad(PiezasPosibles);

        //cojemos el indice del sprite que vamos a repetir las veces necesarias
        int sprite_elegido = Random.Range(0, PiezasPosibles.Length);

        //y ahora colocamos ese sprite en todas las piezas del puzzle
        for (int i = 0; i < Piezas.Length; i++)
        {
            // The first solucion slots show the chosen piece. For example, solucion 4 fills slots
            // 0..3 and deactivates 4..8 when Piezas has nine entries. Piezas needs at least
            // solucion entries, since EstablecerPosicionesYEscalas then places that many slots.
            if (i < solucion)
            {
                //cojemos el primer sprite que salga, y lo repetimos las veces que nos pidan en la funcion
                Piezas[i].GetComponentInChildren<SpriteRenderer>().sprite = PiezasPosibles[sprite_elegido].GetComponent<SpriteRenderer>().sprite;
                Piezas[i].GetComponent<AudioSource>().clip = PiezasPosibles[sprite_elegido].GetComponent<Pieza>().VozActual();
            }
            else
            {
                //si estamos en piezas que hay que desactivar, las desactivamos
                Piezas[i].SetActive(false);
            }

        }

        // Cleared before UnloadUnusedAssets so this component no longer references the candidate
        // objects during the unload. The sprites and clips already copied onto the slots stay
        // referenced by them.
        PiezasPosibles = null;
        Resources.UnloadUnusedAssets();


        // Lays out exactly the solucion slots left active above.
        EstablecerPosicionesYEscalas(solucion);
    }

    /// <summary>
    /// Distinct mode: 7..9 pieces are shown, solucion of them copies of the piece named in the
    /// title and the rest all different from each other.
    /// </summary>
    private void CrearPiezasDistintas()
    {
        //calculamos las posiciones posibles que van a salir en este puzzle
        int posiciones_posibles = Random.Range(7, 10);
        // Replaces the 1..9 from CrearPiezas. At most 5 copies among at least 7 shown pieces means
        // two or more shown pieces always differ from the title piece.
        solucion = Random.Range(1, 6);//calculamos cuantas nos piden solucionar

        PiezasPosibles = DatosJuego.CentroDatos().EstablecerPiezasPosiblesCantidad(PiezasPosibles);

        posiciones = new int[posiciones_posibles];
        //ahora cojemos las posiciones para que aparescan en el puzzle
        for (int i = 0; i < posiciones.Length; i++)
        {
            // Indices are drawn with replacement, so duplicates can occur until EliminarRepetidos
            // rerolls them.
            posiciones[i] = Random.Range(0, PiezasPosibles.Length);
        }


        // After this call every index differs. Its loop only ends if PiezasPosibles holds at least
        // posiciones_posibles entries. Entry 0 is never rerolled, so it stays the first draw.
        EliminarRepetidos(posiciones);//eliminamos los posibles repetidos
        // The title must be set after deduplication and before the copy loop below. It names
        // PiezasPosibles[posiciones[0]], and that entry keeps its value when the copies overwrite
        // the first solucion entries.
        Titulo.SetActive(true);

        //cojemos la primera pieza de las piezas en el puzzle, y la escribimos como titulo
        EstablecerTitulo(Titulo);




        // Overwrites entries 0..solucion-1 with the title index, so it appears exactly solucion
        // times while the other entries, all distinct from it, stay once each. Example with seven
        // positions and solucion 3: {4,7,2,9,1,0,5} becomes {4,4,4,9,1,0,5}.
        for (int i = 0; i < solucion; i++)
        {
            posiciones[i] = posiciones[0];//repetimos la pieza titulo las veces necesarias para que se solucione el puzzle
        }

        // Shuffles so the copies do not always sit in the first slots, which
        // EstablecerPosicionesYEscalas places at fixed spots.
        DesordenarEnteros(posiciones);//desordenamos los enteros del vector de posiciones

        for (int i = 0; i < Piezas.Length; i++)
        {
            // Slots past posiciones_posibles are hidden. Piezas needs at least posiciones_posibles
            // entries, up to 9, for the layout.
            if (i < posiciones_posibles)
            {
                Piezas[i].GetComponentInChildren<SpriteRenderer>().sprite = PiezasPosibles[posiciones[i]].GetComponent<SpriteRenderer>().sprite;
                Piezas[i].GetComponent<AudioSource>().clip = PiezasPosibles[posiciones[i]].GetComponent<Pieza>().VozActual();
            }
            else
            {
                Piezas[i].SetActive(false);
            }
        }



        PiezasPosibles = null;
        Resources.UnloadUnusedAssets();
        EstablecerPosicionesYEscalas(posiciones_posibles);
    }

    /// <summary>
    /// Group mode: nine pieces, solucion of them from the counted set and the rest from the
    /// intruder set, titled with the category name.
    /// </summary>
    private void CrearPiezasGrupos()
    {
        Titulo.SetActive(true);
        EstablecerTitulo();
        int piezas_posibles = 9;
        // Gives 1..7 counted pieces, so 2..8 intruders fill the rest of the nine.
        solucion = Random.Range(1, 8);


        Piezas_Buenas = new GameObject[solucion];
        PiezasPosibles = DatosJuego.CentroDatos().EstablecerPiezasPosiblesCantidad(PiezasPosibles);

        posiciones = new int[piezas_posibles];
        //ahora cojemos las posiciones para que aparescan en el puzzle

        for (int i = 0; i < posiciones.Length; i++)
        {
            posiciones[i] = Random.Range(0, PiezasPosibles.Length);
        }

        // Deduplicates all nine indices although only the first solucion are used. The loop
        // therefore needs the counted set to hold at least nine entries.
        EliminarRepetidos(posiciones);//eliminamos los posibles repetidos

        for (int i = 0; i < Piezas_Buenas.Length; i++)
        {
            // Each entry is a candidate object itself, not a copy of its sprite; the sprites are
            // read from these objects further down.
            Piezas_Buenas[i] = PiezasPosibles[posiciones[i]];
        }


        PiezasPosibles = null;
        // PiezasPosibles now holds the intruder set. This must happen before the next
        // EliminarRepetidos, which rerolls within PiezasPosibles.Length.
        PiezasPosibles = DatosJuego.CentroDatos().EstablecerIntrusos_Cantidades(PiezasPosibles);
        Piezas_Malas = new GameObject[piezas_posibles - solucion];
        // A fresh index array sized to the intruder count, so deduplication ends only if the
        // intruder set has at least that many entries.
        posiciones = new int[Piezas_Malas.Length];


        for (int i = 0; i < Piezas_Malas.Length; i++)
        {
            posiciones[i] = Random.Range(0, PiezasPosibles.Length);
        }



        EliminarRepetidos(posiciones);//eliminamos los posibles repetidos

        for (int i = 0; i < Piezas_Malas.Length; i++)
        {
            Piezas_Malas[i] = PiezasPosibles[posiciones[i]];
        }


        // Intruders come first in the joined array, at indices 0..8-solucion, and counted pieces
        // follow. Desordenar then mixes them.
        GameObject[] piezasJuntas = JuntarPiezas(Piezas_Malas, Piezas_Buenas);

        Desordenar(piezasJuntas);

        // The loop needs Piezas to have no more than 9 entries, the length of piezasJuntas.
        for (int i = 0; i < Piezas.Length; i++)
        {
            // No slot is deactivated in this mode, so every slot that CrearPiezas reactivated
            // stays visible.
            Piezas[i].GetComponentInChildren<SpriteRenderer>().sprite = piezasJuntas[i].GetComponent<SpriteRenderer>().sprite;
            Piezas[i].GetComponent<AudioSource>().clip = piezasJuntas[i].GetComponent<Pieza>().VozActual();
        }



        PiezasPosibles = null;
        Resources.UnloadUnusedAssets();
        // Always places nine slots, matching the nine joined pieces.
        EstablecerPosicionesYEscalas(piezas_posibles);
    }


    /// <summary>
    /// Writes the name of the piece at posiciones[0] in the current language, upper-cased. It reads
    /// PiezasPosibles, so it must run before that field is cleared. A language other than the three
    /// checked leaves the text as it was.
    /// </summary>
    private void EstablecerTitulo(GameObject obj)
    {
        //comprobamos en que idioma esta
        if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            obj.GetComponent<TMPro.TextMeshPro>().text = PiezasPosibles[posiciones[0]].GetComponent<Pieza>().Nombre_Catalan.ToUpper();
        }
        else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            obj.GetComponent<TMPro.TextMeshPro>().text = PiezasPosibles[posiciones[0]].GetComponent<Pieza>().Nombre_English.ToUpper();
        }
        else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
        {
            obj.GetComponent<TMPro.TextMeshPro>().text = PiezasPosibles[posiciones[0]].GetComponent<Pieza>().Nombre_Spanish.ToUpper();
        }
    }
    /// <summary>
    /// Writes the category name for the type reported by DatosJuego, not the Tipo field, in the
    /// current language. A type or language not listed leaves the text unchanged, and some pairs
    /// share a spelling, such as CASA in Spanish and Catalan.
    /// </summary>
    private void EstablecerTitulo()
    {
        if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.ANIMALES)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "ANIMALES";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "ANIMALS";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "ANIMALS";
            }
        }
        else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.CASA)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "CASA";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "CASA";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "HOUSE";
            }
        }
        else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.COLORES)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "COLORES";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "COLORS";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "COLORS";
            }
        }
        else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.FORMAS)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "FORMAS";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "FORMES";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "SHAPES";
            }
        }
        else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.COLEGIO)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "COLEGIO";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "COL·LEGI";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "SCHOOL";
            }
        }
        else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.COMIDA)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                // The COMIDA type is titled with the word for foods in each language.
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "ALIMENTOS";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "ALIMENTS";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "FOODS";
            }
        }
        else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.INSTRUMENTOS)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "INSTRUMENTOS";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "INSTRUMENTS";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "INSTRUMENTS";
            }
        }
        else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "LETRAS";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "LLETRES";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "LETTERS";
            }
        }
        else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.NATURALEZA)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "NATURALEZA";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "NATURA";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "NATURE";
            }
        }
        else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.NUMEROS)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "NÚMEROS";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "NÚMEROS";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "NUMBERS";
            }
        }
        else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.ROPA)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "ROPA";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "ROBA";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "CLOTHES";
            }
        }
        else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.TRANSPORTE)
        {
            if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
            {
                // The TRANSPORTE type is titled with the word for vehicles in each language.
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "VEHÍCULOS";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "VEHICLES";
            }
            else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
            {
                Titulo.GetComponent<TMPro.TextMeshPro>().text = "VEHICLES";
            }
        }
    }

    /// <summary>
    /// Concatenates vec1 then vec2; contador walks vec2 from 0 once i passes the end of vec1.
    /// Example: lengths 6 and 3 give vec[0..5] from vec1 and vec[6..8] from vec2[0..2].
    /// </summary>
    private GameObject[] JuntarPiezas(GameObject[] vec1, GameObject[] vec2)
    {
        GameObject[] vec = new GameObject[vec1.Length + vec2.Length];

        int contador = 0;
        for (int i = 0; i < vec.Length; i++)
        {
            if (i < vec1.Length)
            {
                vec[i] = vec1[i];
            }
            else
            {
                vec[i] = vec2[contador];
                contador++;
            }
        }

        return vec;
    }

    /// <summary>
    /// Shuffles in place from the last index down to 2, swapping each index i with a random index
    /// in 0..i-1, since the int Random.Range excludes i. For nine entries that is seven swaps, from
    /// i = 8 down to 2. Indices 0 and 1 move only when a later index picks them.
    /// </summary>
    private void Desordenar(GameObject[] lista)
    {
        int random;
        GameObject temp;
        int n = lista.Length - 1;

        for (int i = n; i > 1; i--)
        {
            random = Random.Range(0, i);

            temp = lista[i];
            lista[i] = lista[random];
            lista[random] = temp;
        }
    }

    /// <summary>
    /// Same shuffle as Desordenar, applied to an int array.
    /// </summary>
    private void DesordenarEnteros(int[] lista)
    {
        int random;
        int temp;
        int n = lista.Length - 1;

        for (int i = n; i > 1; i--)
        {
            random = Random.Range(0, i);

            temp = lista[i];
            lista[i] = lista[random];
            lista[random] = temp;
        }
    }

    /// <summary>
    /// Places the first cantidad slots at fixed world positions with z 1 and a uniform scale that
    /// shrinks as the count grows. Scales run 0.5 for one, 0.4 for two, 0.35 for three, 0.3 for
    /// four or five, 0.25 for six to eight and 0.2 for nine. A count outside 1..9 leaves every
    /// transform unchanged, and slots beyond cantidad are not moved.
    /// </summary>
    private void EstablecerPosicionesYEscalas(int cantidad)
    {
        if (cantidad == 1)
        {
            Piezas[0].transform.position = new Vector3(0, 0, 1);
            Piezas[0].transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        }
        else if (cantidad == 2)
        {
            Piezas[0].transform.position = new Vector3(-3f, 0, 1);
            Piezas[0].transform.localScale = new Vector3(0.4f, 0.4f, 1f);
            Piezas[1].transform.position = new Vector3(3, 0, 1);
            Piezas[1].transform.localScale = new Vector3(0.4f, 0.4f, 1f);
        }
        else if (cantidad == 3)
        {
            Piezas[0].transform.position = new Vector3(3f, -1, 1);
            Piezas[0].transform.localScale = new Vector3(0.35f, 0.35f, 1f);
            Piezas[1].transform.position = new Vector3(-3, -1, 1);
            Piezas[1].transform.localScale = new Vector3(0.35f, 0.35f, 1f);
            Piezas[2].transform.position = new Vector3(0, 2, 1);
            Piezas[2].transform.localScale = new Vector3(0.35f, 0.35f, 1f);
        }
        else if (cantidad == 4)
        {
            Piezas[0].transform.position = new Vector3(2f, -1, 1);
            Piezas[0].transform.localScale = new Vector3(0.3f, 0.3f, 1f);
            Piezas[1].transform.position = new Vector3(-2, -1, 1);
            Piezas[1].transform.localScale = new Vector3(0.3f, 0.3f, 1f);
            Piezas[2].transform.position = new Vector3(-4.5f, 2, 1);
            Piezas[2].transform.localScale = new Vector3(0.3f, 0.3f, 1f);
            Piezas[3].transform.position = new Vector3(4.5f, 2, 1);
            Piezas[3].transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        }
        else if (cantidad == 5)
        {
            Piezas[0].transform.position = new Vector3(2f, -1, 1);
            Piezas[0].transform.localScale = new Vector3(0.3f, 0.3f, 1f);
            Piezas[1].transform.position = new Vector3(-2, -1, 1);
            Piezas[1].transform.localScale = new Vector3(0.3f, 0.3f, 1f);
            Piezas[2].transform.position = new Vector3(-4.5f, 2, 1);
            Piezas[2].transform.localScale = new Vector3(0.3f, 0.3f, 1f);
            Piezas[3].transform.position = new Vector3(4.5f, 2, 1);
            Piezas[3].transform.localScale = new Vector3(0.3f, 0.3f, 1f);
            Piezas[4].transform.position = new Vector3(0f, 2, 1);
            Piezas[4].transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        }
        else if (cantidad == 6)
        {
            Piezas[0].transform.position = new Vector3(0.7f, -1, 1);
            Piezas[0].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[1].transform.position = new Vector3(-3, -2, 1);
            Piezas[1].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[2].transform.position = new Vector3(-4f, 1, 1);
            Piezas[2].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[3].transform.position = new Vector3(4, 2, 1);
            Piezas[3].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[4].transform.position = new Vector3(0f, 2.5f, 1);
            Piezas[4].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[5].transform.position = new Vector3(4, -2, 1);
            Piezas[5].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
        }
        else if (cantidad == 7)
        {
            Piezas[0].transform.position = new Vector3(-1f, -2, 1);
            Piezas[0].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[1].transform.position = new Vector3(-5, -1, 1);
            Piezas[1].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[2].transform.position = new Vector3(-4f, 2.5f, 1);
            Piezas[2].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[3].transform.position = new Vector3(5, 2, 1);
            Piezas[3].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[4].transform.position = new Vector3(0f, 2.5f, 1);
            Piezas[4].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[5].transform.position = new Vector3(5, -2, 1);
            Piezas[5].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[6].transform.position = new Vector3(2, 0, 1);
            Piezas[6].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
        }
        else if (cantidad == 8)
        {
            Piezas[0].transform.position = new Vector3(0f, -2.5f, 1);
            Piezas[0].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[1].transform.position = new Vector3(-5.2f, -1.5f, 1);
            Piezas[1].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[2].transform.position = new Vector3(-4.5f, 2.5f, 1);
            Piezas[2].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[3].transform.position = new Vector3(5, 2, 1);
            Piezas[3].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[4].transform.position = new Vector3(0.5f, 2.5f, 1);
            Piezas[4].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[5].transform.position = new Vector3(5, -2, 1);
            Piezas[5].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[6].transform.position = new Vector3(2.5f, 0, 1);
            Piezas[6].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
            Piezas[7].transform.position = new Vector3(-2, 0, 1);
            Piezas[7].transform.localScale = new Vector3(0.25f, 0.25f, 1f);
        }
        else if (cantidad == 9)
        {
            // Nine pieces form three rows at y 2.5, 0.5 and -2, with three slots per row and x
            // values shifted from row to row.
            Piezas[0].transform.position = new Vector3(-3f, 2.5f, 1);
            Piezas[0].transform.localScale = new Vector3(0.2f, 0.2f, 1f);
            Piezas[1].transform.position = new Vector3(1.3f, 2.5f, 1);
            Piezas[1].transform.localScale = new Vector3(0.2f, 0.2f, 1f);
            Piezas[2].transform.position = new Vector3(5.5f, 2.5f, 1);
            Piezas[2].transform.localScale = new Vector3(0.2f, 0.2f, 1f);
            Piezas[3].transform.position = new Vector3(-5.4f, 0.5f, 1);
            Piezas[3].transform.localScale = new Vector3(0.2f, 0.2f, 1f);
            Piezas[4].transform.position = new Vector3(-1, 0.5f, 1);
            Piezas[4].transform.localScale = new Vector3(0.2f, 0.2f, 1f);
            Piezas[5].transform.position = new Vector3(3.5f, 0.5f, 1);
            Piezas[5].transform.localScale = new Vector3(0.2f, 0.2f, 1f);
            Piezas[6].transform.position = new Vector3(-3.5f, -2, 1);
            Piezas[6].transform.localScale = new Vector3(0.2f, 0.2f, 1f);
            Piezas[7].transform.position = new Vector3(1, -2, 1);
            Piezas[7].transform.localScale = new Vector3(0.2f, 0.2f, 1f);
            Piezas[8].transform.position = new Vector3(5.5f, -2, 1);
            Piezas[8].transform.localScale = new Vector3(0.2f, 0.2f, 1f);
        }
    }

    /// <summary>
    /// Rerolls entries from index 1 on until each differs from every other entry, comparing earlier
    /// and later ones alike, so entry 0 never changes. Rerolls draw from
    /// 0..PiezasPosibles.Length-1, so the loop ends only if that range holds at least vec.Length
    /// values. Example: for {3,3,5}, entry 1 clashes with entry 0 and may reroll to 5, then clash
    /// with entry 2 and reroll to 1, giving {3,1,5}.
    /// </summary>
    private void EliminarRepetidos(int[] vec)
    {
        for (int i = 1; i < vec.Length; i++)
        {
            bool repetido;
            do
            {
                repetido = false;
                for (int j = 0; j < vec.Length; j++)
                {
                    if (i != j && vec[i] == vec[j])
                    {
                        repetido = true;
                    }
                }

                //comprobamos si es repetido
                if (repetido)
                {
                    // The new value is checked again against all entries on the next pass of the
                    // do loop.
                    vec[i] = Random.Range(0, PiezasPosibles.Length);
                }
                else
                {
                    //si no es repetido dejams la variable como estaba
                    repetido = false;
                }

            } while (repetido);
        }
    }

}
