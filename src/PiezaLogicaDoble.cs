/*
 * Sets up one round of a puzzle built on a pair of pieces. It picks two different pieces from the
 * pool that DatosJuego supplies and paints them onto four board slots and two draggable pieces.
 * Then it hides either two slots or one, depending on the round. Awake reads the counter on the
 * main camera's CrearLogicas to decide how many hits finish the round. Start then chooses the
 * pieces and runs IniciarLogica or IniciarLogica1Pieza. Slots Pieza1 and Pieza3 carry the first
 * chosen piece's ID, and Pieza2 and Pieza4 carry the second's. Each call to AgregarAcierto counts
 * one hit, and the last hit advances the counter and either schedules a new round or ends the
 * level.
 */
using UnityEngine;

public class PiezaLogicaDoble : MonoBehaviour
{
    public GameObject Pieza1;
    public GameObject Pieza2;
    public GameObject Pieza3;
    public GameObject Pieza4;
    /// <summary>
    /// The two draggable pieces the player moves; each gets one of the chosen pieces' sprite,
    /// sound, ID and data.
    /// </summary>
    public GameObject PiezaPosible1;
    public GameObject PiezaPosible2;

    /// <summary>
    /// Markers placed on the hidden slot or slots; the second one is only used when two slots are
    /// hidden.
    /// </summary>
    public GameObject Interrogante1;
    public GameObject Interrogante2;

    /// <summary>
    /// Arrows placed 2.5 units above the hidden slots; ActualizarFlechas checks them for null but
    /// ActualizarUnaFlecha does not.
    /// </summary>
    public GameObject Flecha1;
    public GameObject Flecha2;

    /// <summary>
    /// Full pool from DatosJuego, held only during Start and cleared once the two picks are copied
    /// into Piezas.
    /// </summary>
    private GameObject[] PiezasPosibles;
    private GameObject[] Piezas;

    /// <summary>
    /// Two distinct indexes into PiezasPosibles, one per chosen piece.
    /// </summary>
    private int[] posiciones;
    /// <summary>
    /// Hits needed to finish the round (2 or 1, set in Awake); AciertosActuales counts hits so far.
    /// </summary>
    private int Aciertos;
    private int AciertosActuales;

    /// <summary>
    /// Fixed start points for the draggables, mirrored around x = 0; which draggable gets which is
    /// randomised per round.
    /// </summary>
    private Vector3 posInicialPosible1;
    private Vector3 posInicialPosible2;

    //----------------------------

    void Awake()
    {
        // Games with contador below 5 leave two empty spots to fill; from the sixth game
        // (contador 5) on only one spot is hidden, so one correct drop completes it.
        if (Camera.main.GetComponent<CrearLogicas>().contador < 5) 
        {
            Aciertos = 2;
        }
        else 
        {
            Aciertos = 1;
        }

        AciertosActuales = 0;

        posInicialPosible1 = new Vector3(-2.5f, -3f, 1f);
        posInicialPosible2 = new Vector3(2.5f, -3f, 1f);
    }


    /// <summary>
    /// Runs after Awake, so Aciertos is already set when the mode is chosen at the end.
    /// </summary>
    void Start ()
    {
        //Elegir piezas aleatorias
        PiezasPosibles = DatosJuego.CentroDatos().EstablecerPiezasPosibles(PiezasPosibles);

        posiciones = new int[2];

        for (int i = 0; i < 2; i++)
        {
            // The integer overload of Random.Range excludes the upper bound, so each index is a
            // valid position in the pool.
            posiciones[i] = Random.Range(0, PiezasPosibles.Length);
        }

        // Rerolls the second index until it differs from the first, so the two pieces are never
        // the same.
        EliminarRepetidos(posiciones);

        Piezas = new GameObject[2];
        CrearListaPiezas();
        // Dropping the pool reference lets Resources.UnloadUnusedAssets free the pieces not kept
        // in Piezas.
        PiezasPosibles = null;

        Resources.UnloadUnusedAssets();

        // Any other value of Aciertos would leave the board unset, but Awake only ever assigns 2
        // or 1.
        if (Aciertos == 2) 
        {
            IniciarLogica();
        }
        else if (Aciertos == 1) 
        {
            IniciarLogica1Pieza();
        }
       
    }   
	

	//Aqui otorgamos las piezas a sus posiciones
	public void IniciarLogica()
	{
        //Apagar las piezas
        Pieza1.SetActive(false);
        // Turning each slot off and back on makes Unity run its OnDisable and OnEnable callbacks
        // again for the new round.
        Pieza2.SetActive(false);
        Pieza3.SetActive(false);
        Pieza4.SetActive(false);


        //Las volvemos a encender
        Pieza1.SetActive(true);
        Pieza2.SetActive(true);
        Pieza3.SetActive(true);
        Pieza4.SetActive(true);
        Pieza1.GetComponentInChildren<SpriteRenderer>().enabled = true;
        Pieza2.GetComponentInChildren<SpriteRenderer>().enabled = true;
        // The third and fourth slots are hidden in this mode, but they still get IDs below so a
        // dropped piece can be matched against them.
        Pieza3.GetComponentInChildren<SpriteRenderer>().enabled = false;
        Pieza4.GetComponentInChildren<SpriteRenderer>().enabled = false;
        

        //Aqui aplicamos las piezas y su info
        Pieza1.GetComponentInChildren<SpriteRenderer>().sprite = Piezas[0].GetComponent<SpriteRenderer>().sprite;
        Pieza2.GetComponentInChildren<SpriteRenderer>().sprite = Piezas[1].GetComponent<SpriteRenderer>().sprite;

        Pieza1.GetComponentInChildren<Pieza>().ID = Piezas[0].GetComponent<Pieza>().ID;
        Pieza3.GetComponentInChildren<Pieza>().ID = Piezas[0].GetComponent<Pieza>().ID;
        Pieza2.GetComponentInChildren<Pieza>().ID = Piezas[1].GetComponent<Pieza>().ID;
        Pieza4.GetComponentInChildren<Pieza>().ID = Piezas[1].GetComponent<Pieza>().ID;

        // The draggable gets the same ID as the slots it belongs to, so the first draggable
        // matches Pieza1 and Pieza3 and the second matches Pieza2 and Pieza4.
        PiezaPosible1.GetComponentInChildren<PiezaLogicaAleatoria>().PonerID(Piezas[0].GetComponent<Pieza>().ID);
        PiezaPosible2.GetComponentInChildren<PiezaLogicaAleatoria>().PonerID(Piezas[1].GetComponent<Pieza>().ID);


        //Aplicamos sprites al dragable
        PiezaPosible1.GetComponentInChildren<SpriteRenderer>().sprite = Piezas[0].GetComponent<SpriteRenderer>().sprite;
        PiezaPosible2.GetComponentInChildren<SpriteRenderer>().sprite = Piezas[1].GetComponent<SpriteRenderer>().sprite;


        //Aplicamos clips
        PiezaPosible1.GetComponentInChildren<AudioSource>().clip = Piezas[0].GetComponent<Pieza>().FX;
        PiezaPosible2.GetComponentInChildren<AudioSource>().clip = Piezas[1].GetComponent<Pieza>().FX;

        //Aqui aplicamos la posicion de inicio y el objetivo
        PiezaPosible1.GetComponentInChildren<PiezaLogicaAleatoria>().ObtenerObjetivo();
        PiezaPosible2.GetComponentInChildren<PiezaLogicaAleatoria>().ObtenerObjetivo();
        // Random.Range(0, 2) gives 0 or 1, so each draggable has an even chance of starting on the
        // left or the right.
        int aleat = Random.Range(0, 2);
        if (aleat == 0)
        {
            PiezaPosible1.transform.position = posInicialPosible1;
            PiezaPosible2.transform.position = posInicialPosible2;
        }
        else 
        {
            PiezaPosible1.transform.position = posInicialPosible2;
            PiezaPosible2.transform.position = posInicialPosible1;
        }
        // Colliders are switched on only after sprite, ID and position are set, so a draggable
        // can't be grabbed half configured.
        PiezaPosible1.GetComponentInChildren<BoxCollider2D>().enabled = true;
        PiezaPosible2.GetComponentInChildren<BoxCollider2D>().enabled = true;

        //Layouts
        Interrogante1.transform.position = Pieza3.transform.position;
        // Toggling the marker after moving it makes Unity run its OnDisable and OnEnable callbacks
        // again at the new place.
        Interrogante1.SetActive(false);
        Interrogante1.SetActive(true);

        Interrogante2.transform.position = Pieza4.transform.position;
        Interrogante2.SetActive(false);
        Interrogante2.SetActive(true);

        //Flechas
        ActualizarFlechas();
        PonerDatosPiezas();
    }


    /// <summary>
    /// In the one-hit mode all four slots start visible, and one is hidden at random; both
    /// draggables are then pointed at that single slot.
    /// </summary>
    public void IniciarLogica1Pieza()
    {
        //Apagar las piezas
        Pieza1.SetActive(false);
        Pieza2.SetActive(false);
        Pieza3.SetActive(false);
        Pieza4.SetActive(false);


        //Las volvemos a encender
        Pieza1.SetActive(true);
        Pieza2.SetActive(true);
        Pieza3.SetActive(true);
        Pieza4.SetActive(true);
        Pieza1.GetComponentInChildren<SpriteRenderer>().enabled = true;
        Pieza2.GetComponentInChildren<SpriteRenderer>().enabled = true;
        Pieza3.GetComponentInChildren<SpriteRenderer>().enabled = true;
        Pieza4.GetComponentInChildren<SpriteRenderer>().enabled = true;

        //Aqui aplicamos las piezas y su info
        Pieza1.GetComponentInChildren<SpriteRenderer>().sprite = Piezas[0].GetComponent<SpriteRenderer>().sprite;
        Pieza2.GetComponentInChildren<SpriteRenderer>().sprite = Piezas[1].GetComponent<SpriteRenderer>().sprite;
        Pieza3.GetComponentInChildren<SpriteRenderer>().sprite = Piezas[0].GetComponent<SpriteRenderer>().sprite;
        Pieza4.GetComponentInChildren<SpriteRenderer>().sprite = Piezas[1].GetComponent<SpriteRenderer>().sprite;

        Pieza1.GetComponentInChildren<Pieza>().ID = Piezas[0].GetComponent<Pieza>().ID;
        Pieza3.GetComponentInChildren<Pieza>().ID = Piezas[0].GetComponent<Pieza>().ID;
        Pieza2.GetComponentInChildren<Pieza>().ID = Piezas[1].GetComponent<Pieza>().ID;
        Pieza4.GetComponentInChildren<Pieza>().ID = Piezas[1].GetComponent<Pieza>().ID;

        PiezaPosible1.GetComponentInChildren<PiezaLogicaAleatoria>().PonerID(Piezas[0].GetComponent<Pieza>().ID);
        PiezaPosible2.GetComponentInChildren<PiezaLogicaAleatoria>().PonerID(Piezas[1].GetComponent<Pieza>().ID);


        //Aplicamos sprites al dragable
        PiezaPosible1.GetComponentInChildren<SpriteRenderer>().sprite = Piezas[0].GetComponent<SpriteRenderer>().sprite;
        PiezaPosible2.GetComponentInChildren<SpriteRenderer>().sprite = Piezas[1].GetComponent<SpriteRenderer>().sprite;


        //Aplicamos clips
        PiezaPosible1.GetComponentInChildren<AudioSource>().clip = Piezas[0].GetComponent<Pieza>().FX;
        PiezaPosible2.GetComponentInChildren<AudioSource>().clip = Piezas[1].GetComponent<Pieza>().FX;


        //Aqui aplicamos la posicion de inicio y el objetivo
        int aleat = Random.Range(0, 2);
        if (aleat == 0)
        {
            PiezaPosible1.transform.position = posInicialPosible1;
            PiezaPosible2.transform.position = posInicialPosible2;
        }
        else
        {
            PiezaPosible1.transform.position = posInicialPosible2;
            PiezaPosible2.transform.position = posInicialPosible1;
        }
        PiezaPosible1.GetComponentInChildren<BoxCollider2D>().enabled = true;
        PiezaPosible2.GetComponentInChildren<BoxCollider2D>().enabled = true;


        //Aqui elegimos cuaal pieza desaparece y ponemos el objetivo
        int aleat2 = Random.Range(1, 5);
        if (aleat2 == 1)
        {
            Pieza1.GetComponentInChildren<SpriteRenderer>().enabled = false;
            Interrogante1.SetActive(false);
            Interrogante1.SetActive(true);
            Interrogante1.transform.position = Pieza1.transform.position;
            // Both draggables get the same target, but only the one whose ID matches the hidden
            // slot's belongs there; for example hiding Pieza3 means the first draggable is the
            // answer.
            PiezaPosible1.GetComponentInChildren<PiezaLogicaAleatoria>().EstablecerObjetivo(Pieza1);
            PiezaPosible2.GetComponentInChildren<PiezaLogicaAleatoria>().EstablecerObjetivo(Pieza1);
            ActualizarUnaFlecha(1);
        }
        else if (aleat2 == 2)
        {
            Pieza2.GetComponentInChildren<SpriteRenderer>().enabled = false;
            Interrogante1.SetActive(false);
            Interrogante1.SetActive(true);
            Interrogante1.transform.position = Pieza2.transform.position;
            PiezaPosible1.GetComponentInChildren<PiezaLogicaAleatoria>().EstablecerObjetivo(Pieza2);
            PiezaPosible2.GetComponentInChildren<PiezaLogicaAleatoria>().EstablecerObjetivo(Pieza2);
            ActualizarUnaFlecha(2);
        }
        else if (aleat2 == 3)
        {
            Pieza3.GetComponentInChildren<SpriteRenderer>().enabled = false;
            Interrogante1.SetActive(false);
            Interrogante1.SetActive(true);
            Interrogante1.transform.position = Pieza3.transform.position;
            PiezaPosible1.GetComponentInChildren<PiezaLogicaAleatoria>().EstablecerObjetivo(Pieza3);
            PiezaPosible2.GetComponentInChildren<PiezaLogicaAleatoria>().EstablecerObjetivo(Pieza3);
            ActualizarUnaFlecha(3);
        }
        else if (aleat2 == 4)
        {
            Pieza4.GetComponentInChildren<SpriteRenderer>().enabled = false;
            Interrogante1.SetActive(false);
            Interrogante1.SetActive(true);
            Interrogante1.transform.position = Pieza4.transform.position;
            PiezaPosible1.GetComponentInChildren<PiezaLogicaAleatoria>().EstablecerObjetivo(Pieza4);
            PiezaPosible2.GetComponentInChildren<PiezaLogicaAleatoria>().EstablecerObjetivo(Pieza4);
            ActualizarUnaFlecha(4);
        }


        //Solo queda un interrogante
        Interrogante2.SetActive(false);

        PonerDatosPiezas();
    }


    /// <summary>
    /// Copies the chosen pool entries into Piezas; it needs posiciones filled and PiezasPosibles
    /// still loaded, which is why Start calls it before clearing the pool.
    /// </summary>
    private void CrearListaPiezas()
    {
        for (int i = 0; i < Piezas.Length; i++)
        {
            Piezas[i] = PiezasPosibles[posiciones[i]];
        }
    }

    /// <summary>
    /// Rerolls each entry from index 1 on until it matches no other entry in vec; the loop can only
    /// end if PiezasPosibles holds at least vec.Length pieces. For example, {3, 3} keeps redrawing
    /// vec[1] until it is not 3.
    /// </summary>
    private void EliminarRepetidos(int[] vec) 
    {
        for (int i = 1; i < vec.Length; i++)//empezamos en 1 por el primer valor de la lista
        {
            bool check = false;

            do
            {
                check = false;
                for (int j = 0; j < vec.Length; j++)
                {
                    if (i != j && vec[i] == vec[j])//El numero de la posicion actual coincide con alguno en la lista
                    {
                        check = true;
                    }
                }
                if (check)
                {
                    vec[i] = Random.Range(0, PiezasPosibles.Length);
                }
                else
                {
                    check = false;
                }
            }
            while (check);
        }
    }

    /// <summary>
    /// Places each arrow 2.5 units above the third and fourth slots, where the two-hidden mode
    /// hides its pieces, with z fixed at 1.
    /// </summary>
    public void ActualizarFlechas() 
    {
        if (Flecha1 != null)
        {
            Flecha1.transform.position = new Vector3(Pieza3.transform.position.x, Pieza3.transform.position.y + 2.5f, 1f);
        }
        if (Flecha2 != null)
        {
            Flecha2.transform.position = new Vector3(Pieza4.transform.position.x, Pieza4.transform.position.y + 2.5f, 1f);
        }
    }

    /// <summary>
    /// n is the number (1 to 4) of the hidden slot; the arrow follows that slot's x but always
    /// takes Pieza3's y, so every slot gets the same arrow height.
    /// </summary>
    public void ActualizarUnaFlecha(int n) 
    {
        if (n == 1)
        {
            Flecha1.transform.position = new Vector3(Pieza1.transform.position.x, Pieza3.transform.position.y + 2.5f, 1f);
        }
        else if (n == 2)
        {
            Flecha1.transform.position = new Vector3(Pieza2.transform.position.x, Pieza3.transform.position.y + 2.5f, 1f);
        }
        else if (n == 3)
        {
            Flecha1.transform.position = new Vector3(Pieza3.transform.position.x, Pieza3.transform.position.y + 2.5f, 1f);
        }
        else if (n == 4)
        {
            Flecha1.transform.position = new Vector3(Pieza4.transform.position.x, Pieza3.transform.position.y + 2.5f, 1f);
        }

        Flecha2.SetActive(false);
    }

    /// <summary>
    /// Uses == rather than &gt;=, so calls after the round is complete don't increment the counter
    /// again or start another round.
    /// </summary>
    public void AgregarAcierto() 
    {
        AciertosActuales++;
        if (AciertosActuales == Aciertos)
        {
            //Le sumamos 1
            Camera.main.GetComponent<CrearLogicas>().contador++;

            if (Camera.main.GetComponent<CrearLogicas>().QuedanPiezas())
            {
                // Invoke finds the method by its name as a string, so renaming IniciarNuevo breaks
                // this call without any compile error; the 1.5 s delay leaves time before the next
                // round starts.
                Invoke("IniciarNuevo", 1.5f);
            }
            else 
            {
                Camera.main.GetComponent<CrearLogicas>().NivelSuperado();
            }


        }
    }

    /// <summary>
    /// Passes the call on to CrearLogicas; it exists only so Invoke has a method on this component
    /// to call after the delay.
    /// </summary>
    private void IniciarNuevo() 
    {
        Camera.main.GetComponent<CrearLogicas>().IniciarNuevo();
    }

    /// <summary>
    /// Copies ID, names in three languages, voices and sound effect from each chosen prefab onto
    /// the draggable's own Pieza, index 0 to the first draggable and index 1 to the second.
    /// </summary>
    private void PonerDatosPiezas() 
    {
        PiezaPosible1.GetComponentInChildren<Pieza>().ID = Piezas[0].GetComponent<Pieza>().ID;
        PiezaPosible1.GetComponentInChildren<Pieza>().Nombre_Spanish = Piezas[0].GetComponent<Pieza>().Nombre_Spanish;
        PiezaPosible1.GetComponentInChildren<Pieza>().Nombre_Catalan = Piezas[0].GetComponent<Pieza>().Nombre_Catalan;
        PiezaPosible1.GetComponentInChildren<Pieza>().Nombre_English = Piezas[0].GetComponent<Pieza>().Nombre_English;
        PiezaPosible1.GetComponentInChildren<Pieza>().Voz_Catalan = Piezas[0].GetComponent<Pieza>().Voz_Catalan;
        PiezaPosible1.GetComponentInChildren<Pieza>().Voz_English = Piezas[0].GetComponent<Pieza>().Voz_English;
        PiezaPosible1.GetComponentInChildren<Pieza>().Voz_Spanish = Piezas[0].GetComponent<Pieza>().Voz_Spanish;
        PiezaPosible1.GetComponentInChildren<Pieza>().FX = Piezas[0].GetComponent<Pieza>().FX;

        PiezaPosible2.GetComponentInChildren<Pieza>().ID = Piezas[1].GetComponent<Pieza>().ID;
        PiezaPosible2.GetComponentInChildren<Pieza>().Nombre_Spanish = Piezas[1].GetComponent<Pieza>().Nombre_Spanish;
        PiezaPosible2.GetComponentInChildren<Pieza>().Nombre_Catalan = Piezas[1].GetComponent<Pieza>().Nombre_Catalan;
        PiezaPosible2.GetComponentInChildren<Pieza>().Nombre_English = Piezas[1].GetComponent<Pieza>().Nombre_English;
        PiezaPosible2.GetComponentInChildren<Pieza>().Voz_Catalan = Piezas[1].GetComponent<Pieza>().Voz_Catalan;
        PiezaPosible2.GetComponentInChildren<Pieza>().Voz_English = Piezas[1].GetComponent<Pieza>().Voz_English;
        PiezaPosible2.GetComponentInChildren<Pieza>().Voz_Spanish = Piezas[1].GetComponent<Pieza>().Voz_Spanish;
        PiezaPosible2.GetComponentInChildren<Pieza>().FX = Piezas[1].GetComponent<Pieza>().FX;
    }
}
