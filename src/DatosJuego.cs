/*
 * Keeps one shared, scene-surviving object that holds the app's settings, the logged-in user and
 * that user's level progress, and offers helpers that load piece prefabs and feedback effects from
 * Resources. CentroDatos() creates the object on demand, and Awake reads language, volume and the
 * display flags from PlayerPrefs. IniciarDatosJuego then reads the binary user file into
 * ListaUsuarios and either restores the user whose id PlayerPrefs remembers or creates and saves a
 * default one. Progress is kept as "NAME-level" strings in three lists, one per game type.
 * ActualizarProgreso raises an entry, rewrites the whole user file and refreshes the level
 * buttons, so ListaUsuarios must be loaded before any save or lookup.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.Collections.Generic;

/// <summary>
/// Holds the shared game state; CentroDatos() builds one on demand and marks it DontDestroyOnLoad,
/// so its fields keep their values across scene changes.
/// </summary>
public class DatosJuego : MonoBehaviour {

    //Lista de usuario que guardaremos en el archivo .dat
    public DatosUsuarios ListaUsuarios;

    public bool SelectorIniciado = false;
    //booleano para controlar el paso por esta escena desde el incio del juego
    public bool DatosIniciados = false;

    //Id del usuario que está logueado en el juego
    public string IdUsuarioActual;
    /// <summary>
    /// IniciarDatosJuego sets this to the IdUsuario stored in PlayerPrefs once its first load
    /// finishes, so it records the id in effect at the end of start-up.
    /// </summary>
    public string IdOld = string.Empty;


    //Nombre del usuario logueado
    public string Nombre = string.Empty;

    //Ruta del archivo .dat
    public string rutaArchivo;

    //Idioma de la app
    public IdiomaJuego Idioma;

    /// <summary>
    /// Holds the level picked for the next game, written by EstablecerNivelActual and read by
    /// RecuperarNivelActual; nothing here saves it to disk or to PlayerPrefs, so it starts at 1
    /// again on each launch.
    /// </summary>
    private int NivelActual = 1;

    //Tipo de juego seleccionado para iniciarlo desde ElegirNiveles
    public TipoJuego JuegoActual;

    //Tipo de piezas de llena de juego
    public TipoPiezas PiezasActuales;

    /// <summary>
    /// These display flags are mirrored in PlayerPrefs as the strings "SI" or "NO"; Awake reads
    /// them, and each Activar/Desactivar method writes the field and its key together.
    /// </summary>
    private bool Mayusculas = false;
    private bool InicialesDestacadas = false;
    private bool FuenteCaligrafica = false;

    // Me indica el volumen a usar en cada escena
    public float Volumen;

    //Para cada usuario en su primer login se guardará su
    //progreso en un búfer dentro del GameObject. Después si él lo actualiza se
    //actulizarán en el archivo de datos
    public List<string> Puzzles;
    /// <summary>
    /// Like Puzzles, each of these lists holds one "NAME-level" entry per piece type, for example
    /// "ANIMALES-1"; IncrementarNivel and GetNivelJuegoPieza split the entries on '-' to read or
    /// raise the level.
    /// </summary>
    public List<string> Memorias;
    public List<string> Logicas;
    //Creamos la referencia a la clase que va a persistir entre escenas
    static DatosJuego centroDatos;
    //Método para recuperar siempre con el mismo acceso las variables de las que
    //se hará uso
    public static DatosJuego CentroDatos()
    {
        // Unity's bool conversion on objects treats a destroyed component as false, so a new
        // holder is also built if the old one was destroyed.
        if (!centroDatos)
        {
            GameObject centralDatos = new GameObject("CentroDatos");
            // AddComponent runs Awake at once on an active GameObject, so rutaArchivo and the
            // PlayerPrefs settings are already filled when CentroDatos returns the new instance.
            centroDatos = centralDatos.AddComponent<DatosJuego>();
            // DontDestroyOnLoad on the component keeps its whole GameObject, which is a root
            // object here, alive when new scenes load.
            DontDestroyOnLoad(centroDatos);
        }

        return centroDatos;
    }



    // Use this for initialization
    void Awake () {
        //Rutina para no pasarse con el número de variables a guardar
        Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");

        //Creamos la ruta para acceder al archivo de datos que guardamos en los dispositivos
        rutaArchivo = Application.persistentDataPath + @"/datos.dat";

        Debug.Log(rutaArchivo);

        //Comprobamos cuales son los datos guardados del juego
        if (!PlayerPrefs.HasKey("Idioma"))
        {
            // On the first run the key is missing, so the language is taken from the device:
            // Spanish is stored as 0, Catalan as 1 and any other language as 2 (English). Storing
            // it sends later launches to the else branch.
            if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                PlayerPrefs.SetInt("Idioma", 0);
                Idioma = IdiomaJuego.SPANISH;
            }
            else if (Application.systemLanguage == SystemLanguage.Catalan)
            {
                PlayerPrefs.SetInt("Idioma", 1);
                Idioma = IdiomaJuego.CATALAN;
            }
            else
            {
                PlayerPrefs.SetInt("Idioma", 2);
                Idioma = IdiomaJuego.ENGLISH;
            }
                
        }
        else
        {
            // Stored codes use the same mapping that CambiarIdioma writes. A value outside 0 to 2
            // matches no branch and leaves Idioma unchanged.
            int idiomaValor = PlayerPrefs.GetInt("Idioma");
            if(idiomaValor == 0)
            {
                Idioma = IdiomaJuego.SPANISH;
            }
            else if (idiomaValor == 1)
            {
                Idioma = IdiomaJuego.CATALAN;
            }
            else if (idiomaValor == 2)
            {
                Idioma = IdiomaJuego.ENGLISH;
            }
        }

        // Volume starts at 1 on the first run, and the stored value is used after that.
        if (!PlayerPrefs.HasKey("Volumen"))
        {
            PlayerPrefs.SetFloat("Volumen", 1f);
            Volumen = 1f;
        }
        else
            Volumen = PlayerPrefs.GetFloat("Volumen");

        // Only the exact string "SI" reads as true, and any other stored text counts as off. On
        // the first run capitals start off.
        if (!PlayerPrefs.HasKey("Mayusculas"))
        {
            PlayerPrefs.SetString("Mayusculas", "NO");
            Mayusculas = false;
        }
        else
        {
            if (PlayerPrefs.GetString("Mayusculas") == "SI")
                Mayusculas = true;
            else
                Mayusculas = false;
        }

        // Highlighted initials also start off on the first run, and they follow the same "SI"
        // rule.
        if (!PlayerPrefs.HasKey("InicialesDestacadas"))
        {
            PlayerPrefs.SetString("InicialesDestacadas", "NO");
            InicialesDestacadas = false;
        }
        else
        {
            if (PlayerPrefs.GetString("InicialesDestacadas") == "SI")
                InicialesDestacadas = true;
            else
                InicialesDestacadas = false;
        }

        // Unlike the other two flags, the calligraphic font starts on when no key has been stored
        // yet.
        if (!PlayerPrefs.HasKey("Caligrafia"))
        {
            PlayerPrefs.SetString("Caligrafia", "SI");
            FuenteCaligrafica = true;
        }
        else
        {
            if (PlayerPrefs.GetString("Caligrafia") == "SI")
                FuenteCaligrafica = true;
            else
                FuenteCaligrafica = false;
        }

        // systemMemorySize is reported in megabytes. Below 900 MB, a masterTextureLimit of 1 makes
        // textures load one mipmap level down, which is half resolution.
        if (SystemInfo.systemMemorySize < 900)
        {
            QualitySettings.masterTextureLimit = 1;
        }
    }

    /// <summary>
    /// Replaces ListaUsuarios with the object deserialized from the .dat file or, when no file
    /// exists, with a newly constructed DatosUsuarios. Any list loaded earlier is dropped.
    /// </summary>
    public void CargarListaUsuarios()
    {
        if (File.Exists(rutaArchivo))
        {
            FileStream fichero = File.Open(rutaArchivo, FileMode.Open);
            // A SerializationException is written to the console and rethrown with its stack
            // intact, so callers still see the failure. The finally block closes the stream
            // whether or not it succeeds.
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                ListaUsuarios = (DatosUsuarios)bf.Deserialize(fichero);
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                Console.WriteLine("Failed to deserialize. Reason: " + e.Message);
                throw;
            }
            finally
            {
                fichero.Close();
            }
        }
        else // Si el archivo no existe y se carga la lista se crea una lista nueva
        {
            ListaUsuarios = new DatosUsuarios();
        }
        
    }

    /// <summary>
    /// Builds a record from the current id, name and lists, puts it in ListaUsuarios in place of
    /// any entry with the same id, and then rewrites the whole file. File.Create truncates an
    /// existing file before the list is serialized.
    /// </summary>
    public void GuardarDatosUsuarioActual()
    {
        //Variables que van a ir en el objeto del usuario actual
        DatosUsuario usuarioagregar = new DatosUsuario();
        usuarioagregar.IdUsuario = IdUsuarioActual;
        usuarioagregar.Nombre = Nombre;
        // The record takes the same list objects as the fields, not copies, so later edits to
        // Puzzles, Memorias or Logicas also change this stored record in memory.
        usuarioagregar.Puzzles = Puzzles;
        usuarioagregar.Memorias = Memorias;
        usuarioagregar.Logicas = Logicas;

        bool yaExiste = false;
        DatosUsuario usuarioBorrar = new DatosUsuario();

        // The loop goes to the end without breaking, so with duplicate ids the last match is the
        // one removed below.
        foreach(DatosUsuario d in ListaUsuarios.listaUsuarios)
        {
            if(d.IdUsuario == usuarioagregar.IdUsuario)
            {
                yaExiste = true;
                usuarioBorrar = d;
            }
        }

        if (yaExiste)
        {
            // A replaced entry goes to the end of the list, so the order of users shifts with each
            // save of an existing user.
            ListaUsuarios.listaUsuarios.Remove(usuarioBorrar);
            ListaUsuarios.listaUsuarios.Add(usuarioagregar);
        }
        else
        {
            ListaUsuarios.listaUsuarios.Add(usuarioagregar);
        }

        //Creamos el fichero para serializarlo y guardarlo
        BinaryFormatter bf = new BinaryFormatter();
        FileStream fichero = File.Create(rutaArchivo);

        //Serializamos
        try
        {
            bf.Serialize(fichero, ListaUsuarios);
        }
        catch (System.Runtime.Serialization.SerializationException e)
        {
            Console.WriteLine("Failed to serialize. Reason: " + e.Message);
            throw;
        }
        finally
        {
            fichero.Close();
        }
    }

    /// <summary>
    /// Loads every entry whose id matches, so with duplicate ids the last one wins. An unknown id
    /// leaves the current fields as they are.
    /// </summary>
    public void CargarDatosUsuario(string id)
    {
        foreach (DatosUsuario d in ListaUsuarios.listaUsuarios)
        {
            if(d.IdUsuario == id)
            {
                this.CargarDatosUsuarioInternos(d);                
            }
        }
    }

    /// <summary>
    /// Returns the first entry whose id matches, or null if none does.
    /// </summary>
    public DatosUsuario ObtenerDatosUsuario(string id)
    {
        foreach (DatosUsuario d in ListaUsuarios.listaUsuarios)
        {
            if (d.IdUsuario == id)
            {
                return d;
            }
        }

        return null;
    }

    /// <summary>
    /// Linear scan that stops at the first match.
    /// </summary>
    public bool ComprobarExisteUsuarioLista(string id)
    {
        foreach (DatosUsuario d in ListaUsuarios.listaUsuarios)
        {
            if (d.IdUsuario == id)
            {
                return true;
            }
        }

        return false;
    }

    //Con este método cargo los datos de un usuario en el juego
    public void CargarDatosUsuarioInternos(DatosUsuario usuarioActual)
    {
        //Cargamos ID en Preferences para cuando lance el nuevo login el objeto sepa
        //qué usuario se va a cargar
        PlayerPrefs.SetString("IdUsuario", usuarioActual.IdUsuario);

        //Reestablecemos datos de Usuario
        IdUsuarioActual = usuarioActual.IdUsuario;
        // The fields take the record's own lists, not copies, so progress changes made later
        // through these fields go straight into the entry held in ListaUsuarios.
        Nombre = usuarioActual.Nombre;
        Puzzles = usuarioActual.Puzzles;
        Memorias = usuarioActual.Memorias;
        Logicas = usuarioActual.Logicas;
    }

    /// <summary>
    /// Makes two passes over the list, the existence check and then the lookup. An unknown id is
    /// ignored without error.
    /// </summary>
    public void CargarUsuario(string id)
    {
        //Aqui hay que cargar todos los datos del usuario.
        if (ComprobarExisteUsuarioLista(id))
        {
            this.CargarDatosUsuarioInternos(ObtenerDatosUsuario(id));
        }
    }

    /// <summary>
    /// DatosIniciados makes this run once per object. It loads the file and then restores the user
    /// whose id PlayerPrefs holds. If the list is empty or that id is not in it, it creates the
    /// default "primero" user and saves it.
    /// </summary>
    public void IniciarDatosJuego()
    {
        if (!DatosIniciados)
        {
            CargarListaUsuarios();
            //Si hay algún usuario previo en la lista se cargan los datos
            if(ListaUsuarios.listaUsuarios.Count > 0)
            {
                if (ExisteUltimoUsuario())
                    CargarDatosUsuario(PlayerPrefs.GetString("IdUsuario"));
                else
                    CrearDatosJuego();
            }
            else
                CrearDatosJuego();

            // This is read after the branch so that it also picks up the "primero" id written by
            // CrearDatosJuego.
            IdOld = PlayerPrefs.GetString("IdUsuario");
            DatosIniciados = true;
        }
    }

    /// <summary>
    /// Builds a record from a keyed dictionary, and the id comes from idUs rather than from the
    /// dictionary. Unknown keys are ignored, and a missing key leaves that field untouched. For
    /// example, {"Nombre":"KID","Puzzles":[...]} fills the name and Puzzles and nothing else.
    /// </summary>
    public DatosUsuario ConvertirUsuario(Dictionary<string,object> dict, string idUs)
    {
        DatosUsuario user = new DatosUsuario();

        foreach (KeyValuePair<string, object> pair in dict)
        {
            if (pair.Key == "Nombre")
            {
                user.Nombre = (string)pair.Value;
            }
            else if (pair.Key == "Puzzles")
            {
                // Each list value must really be a List<object>, or the cast throws
                // InvalidCastException. Every element is turned into a string with ToString, so
                // numbers would come out as their text form.
                List<object> valores = (List<object>)pair.Value;
                List<string> _listaPuzzles = new List<string>();

                foreach (object elemento in valores)
                {
                    _listaPuzzles.Add(elemento.ToString());
                }
                user.Puzzles = _listaPuzzles;
            }
            else if (pair.Key == "Memorias")
            {
                List<object> valores = (List<object>)pair.Value;
                List<string> _listaMemorias = new List<string>();

                foreach (object elemento in valores)
                {
                    _listaMemorias.Add(elemento.ToString());
                }
                user.Memorias = _listaMemorias;
            }
            else if (pair.Key == "Logicas")
            {
                List<object> valores = (List<object>)pair.Value;
                List<string> _listaLogicas = new List<string>();

                foreach (object elemento in valores)
                {
                    _listaLogicas.Add(elemento.ToString());
                }
                user.Logicas = _listaLogicas;
            }
        }

        user.IdUsuario = idUs;

        return user;
    }

    /// <summary>
    /// Packs the name and the three progress lists under the keys ConvertirUsuario reads, leaving
    /// the id out. The lists go in as the record's own List&lt;string&gt; objects.
    /// </summary>
    public Dictionary<string, object> ObtenerDictUsuario(DatosUsuario dat)
    {
        Dictionary<string, object> datDictionary = new Dictionary<string, object>();
        datDictionary.Add("Nombre", dat.Nombre);
        datDictionary.Add("Puzzles", dat.Puzzles);
        datDictionary.Add("Memorias", dat.Memorias);
        datDictionary.Add("Logicas", dat.Logicas);
        return datDictionary;
        
        

    }

    /// <summary>
    /// Sets up the default first user, with id "primero" and name KID, whose three lists each start
    /// with the twelve level-1 entries from CrearListado. It saves at once, so ListaUsuarios must
    /// already be loaded.
    /// </summary>
    public void CrearDatosJuego()
    {
        PlayerPrefs.SetString("IdUsuario", "primero");
        IdUsuarioActual = "primero";
        Nombre = "KID";

        Puzzles = CrearListado(Puzzles);
        Memorias = CrearListado(Memorias);
        Logicas = CrearListado(Logicas);

        this.GuardarDatosUsuarioActual();
    }

    //Método para crear el objeto del usuario con la primera lista
    private List<string> CrearListado(List<string> _lista)
    {
        // The argument is replaced by a new list, so the caller's list is never changed and only
        // the return value counts. There is no INSTRUMENTOS entry: lookups for it fall back to
        // level 1, and IncrementarNivel appends one the first time it is raised.
        _lista = new List<string>();
        _lista.Add("ANIMALES-1");
        _lista.Add("LETRAS-1");
        _lista.Add("NUMEROS-1");
        _lista.Add("COLORES-1");
        _lista.Add("TRANSPORTE-1");
        _lista.Add("ROPA-1");
        _lista.Add("COMIDA-1");
        _lista.Add("FORMAS-1");
        _lista.Add("COLEGIO-1");
        _lista.Add("CASA-1");
        _lista.Add("CUERPO-1");
        _lista.Add("NATURALEZA-1");

        return _lista;
    }

    //Me crea un Usuario independiente de la identificación inicial
    public void CrearUsuarioNuevoInterno(string id)
    {
        // The name and progress carry over from the current user, and nothing is written to the
        // file here; GuardarDatosUsuarioActual stores the new user.
        IdUsuarioActual = id;
        PlayerPrefs.SetString("IdUsuario", id);
        //Se lleva una copia del progreso: las listas siguen siendo del usuario anterior, y si se
        //compartieran su progreso guardado cambiaría con el del nuevo
        Puzzles = new List<string>(Puzzles);
        Memorias = new List<string>(Memorias);
        Logicas = new List<string>(Logicas);
    }

    //Función creada para crear un usuario y que le salgan los datos por defecto
    public void CrearUsuarioNuevoInternoDefecto(string id)
    {
        // Unlike CrearDatosJuego, the lists start empty, so every type reads as level 1 through
        // the GetNivelJuegoPieza fallback. Nothing is saved until GuardarDatosUsuarioActual runs.
        IdUsuarioActual = id;
        PlayerPrefs.SetString("IdUsuario", id);
        Nombre = "KID";
        Puzzles = new List<string>();
        Memorias = new List<string>();
        Logicas = new List<string>();

    }

    //Aquí borramos los datos para que la primera vez sean los que tenemos por defecto
    public void BorrarDatosActuales()
    {
        // Keeps IdUsuarioActual, clears the name and progress, and saves, so the stored entry for
        // this id is overwritten with empty lists.
        Nombre = "KID";
        Puzzles = new List<string>();
        Memorias = new List<string>();
        Logicas = new List<string>();

        this.GuardarDatosUsuarioActual();
    }

    //Metodo para determinar si el último usuario ya existe en la lista
    public bool ExisteUltimoUsuario()
    {
        // Compares the id that the last load or user creation saved in PlayerPrefs against each
        // stored user.
        string ultimoUsuario = PlayerPrefs.GetString("IdUsuario");
        foreach (DatosUsuario d in ListaUsuarios.listaUsuarios)
        {
            if(d.IdUsuario == ultimoUsuario)
            {
                return true;
            }
        }
        return false;
    }

    public void CambiarIdioma(IdiomaJuego _idioma)
    {
        Idioma = _idioma;

        // The codes 0, 1 and 2 are the ones Awake reads back on the next launch.
        int _guardarIdioma = 0;

        if(Idioma == IdiomaJuego.SPANISH)
        {
            _guardarIdioma = 0;
        }
        else if(Idioma == IdiomaJuego.CATALAN)
        {
            _guardarIdioma = 1;
        }
        else if(Idioma == IdiomaJuego.ENGLISH)
        {
            _guardarIdioma = 2;
        }
        // The user file is rewritten before the language code is stored in PlayerPrefs.
        this.GuardarDatosUsuarioActual();
        PlayerPrefs.SetInt("Idioma", _guardarIdioma);

    }

    public void CambiarVolumen(float NumVolumen, float NumVolumenFX)
    {
        // Stores the value for the next launch, but objects in the current scene keep their old
        // volume until ActualizarVolumenEscena runs.
        Volumen = NumVolumen;
        this.GuardarDatosUsuarioActual();
        PlayerPrefs.SetFloat("Volumen", Volumen);
    }

    /// <summary>
    /// Each toggle sets the flag and its PlayerPrefs key in one step, so the setting survives a
    /// restart.
    /// </summary>
    public void ActivarMayusculas()
    {
        Mayusculas = true;
        PlayerPrefs.SetString("Mayusculas", "SI");
    }

    public void DesactivarMayusculas()
    {
        Mayusculas = false;
        PlayerPrefs.SetString("Mayusculas", "NO");
    }

    public void ActivarCaligrafia()
    {
        FuenteCaligrafica = true;
        PlayerPrefs.SetString("Caligrafia", "SI");
    }

    public void DesactivarCaligrafia()
    {
        FuenteCaligrafica = false;
        PlayerPrefs.SetString("Caligrafia", "NO");
    }

    public void ActivarInicialesDestacadas()
    {
        InicialesDestacadas = true;
        PlayerPrefs.SetString("InicialesDestacadas", "SI");
    }

    public void DesactivarInicialesDestacadas()
    {
        InicialesDestacadas = false;
        PlayerPrefs.SetString("InicialesDestacadas", "NO");
    }

    public bool InicialesDestacadasActivas()
    {
        return InicialesDestacadas;
    }

    public bool MayusculasActivas()
    {
        return Mayusculas;
    }

    public bool CaligrafiaActiva()
    {
        return FuenteCaligrafica;
    }


    public void EstablecerNivelActual(int n)
    {
        NivelActual = n;
    }

    public int RecuperarNivelActual()
    {
        return NivelActual;
    }

    public bool AccesoInternet()
    {
        // True for carrier data or a local network. It only reports the device's network state and
        // does not show that any particular server can be reached.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    public void setTipoJuego(TipoJuego tipo)
    {
        JuegoActual = tipo;
    }

    public void setTipoPiezas(TipoPiezas tipo)
    {
        PiezasActuales = tipo;
    }

    public TipoJuego getTipoJuego()
    {
        return JuegoActual;
    }

    public TipoPiezas getTipoPiezas()
    {
        return PiezasActuales;
    }

    /// <summary>
    /// Maps a Spanish number word from "uno" to "nueve" to its Resources folder and returns one
    /// prefab from it. The choice is uniform because Random.Range with int bounds excludes the
    /// maximum, so index runs from 0 to Length-1.
    /// </summary>
    public GameObject GetPiezaCantidad(string cant)
    {
        GameObject[] todasPiezas = null;

        if (cant == "uno")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/Numero_uno");
           
        }
        else if(cant == "dos")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/Numero_dos");
        }
        else if(cant == "tres")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/Numero_tres");
        }
        else if (cant == "cuatro")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/Numero_cuatro");
        }
        else if (cant == "cinco")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/Numero_cinco");
        }
        else if (cant == "seis")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/Numero_seis");
        }
        else if (cant == "siete")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/Numero_siete");
        }
        else if (cant == "ocho")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/Numero_ocho");
        }
        else if (cant == "nueve")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/Numero_nueve");
        }

        int index = UnityEngine.Random.Range(0, todasPiezas.Length);
        return todasPiezas[index];
    }

    /// <summary>
    /// Loads the letter's folder under the category for the current language. It says whether that
    /// folder holds at least cantidadPiezasPosibles prefabs; for example, a letter with 3 prefabs
    /// passes for 2 and fails for 4.
    /// </summary>
    public bool ComprobrarPiezasLetra(string letra, int cantidadPiezasPosibles)
    {
        GameObject[] todasPiezas = null;
        string categoria = string.Empty;
        if (Idioma == IdiomaJuego.SPANISH)
        {
            categoria = "Letras_Castellano";
        }
        else if(Idioma == IdiomaJuego.ENGLISH)
        {
            categoria = "Letras_Ingles";
        }
        else if(Idioma == IdiomaJuego.CATALAN)
        {
            categoria = "Letras_Catalan";
        }
        todasPiezas = Resources.LoadAll<GameObject>("Piezas/" + categoria + "/" + letra);

        //La letra sale solo si tiene suficientes piezas en el idioma actual
        if(todasPiezas.Length >= cantidadPiezasPosibles)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Keeps, in their original order, the candidates whose Pieza.ID letter has enough prefabs.
    /// Each candidate costs one Resources.LoadAll through ComprobrarPiezasLetra.
    /// </summary>
    public GameObject[] EliminarLetrasSinPiezas(GameObject[] piezasPosibles, int piezasNecesarias)
    {
        List<GameObject> piezasGuardar = new List<GameObject>();
        for (int i = 0; i < piezasPosibles.Length; i++)
        {
            if(ComprobrarPiezasLetra(piezasPosibles[i].GetComponent<Pieza>().ID,piezasNecesarias))
            {
                piezasGuardar.Add(piezasPosibles[i]);
            }
        }

        // The kept pieces are copied into an array of exactly the right size, which is empty when
        // no letter qualifies.
        GameObject[] _piezasDevolver = new GameObject[piezasGuardar.Count];

        for(int i = 0; i < _piezasDevolver.Length; i++)
        {
            _piezasDevolver[i] = piezasGuardar[i];
        }

        return _piezasDevolver;
    }

    /// <summary>
    /// Returns null when the letter has no prefab in the current language, and otherwise one prefab
    /// picked at random.
    /// </summary>
    public GameObject GetPiezaLetra(string letra)
    {
        GameObject[] todasPiezas = null;
        string categoria = string.Empty;
        if(Idioma == IdiomaJuego.SPANISH)
        {
            categoria = "Letras_Castellano";
        }
        else if(Idioma == IdiomaJuego.ENGLISH)
        {
            categoria = "Letras_Ingles";
        }
        else if (Idioma == IdiomaJuego.CATALAN)
        {
            categoria = "Letras_Catalan";
        }
        // The load result is assigned inside the test, so todasPiezas is already filled when the
        // random pick below runs.
        if ((todasPiezas = Resources.LoadAll<GameObject>("Piezas/" + categoria + "/" + letra)).Length == 0)
        {
            return null;
        }

        int index = UnityEngine.Random.Range(0, todasPiezas.Length);
        return todasPiezas[index];
    }

    /// <summary>
    /// Returns two different prefabs for the letter, or null when the folder is empty.
    /// </summary>
    public GameObject[] GetPiezasLetra(string letra)
    {
        GameObject[] todasPiezas = null;
        string categoria = string.Empty;
        if (Idioma == IdiomaJuego.SPANISH)
        {
            categoria = "Letras_Castellano";
        }
        else if (Idioma == IdiomaJuego.ENGLISH)
        {
            categoria = "Letras_Ingles";
        }
        else if (Idioma == IdiomaJuego.CATALAN)
        {
            categoria = "Letras_Catalan";
        }
        if ((todasPiezas = Resources.LoadAll<GameObject>("Piezas/" + categoria + "/" + letra)).Length == 0)
        {
            return null;
        }

        //Obtenemos las dos piezas que sobreviven
        int index = UnityEngine.Random.Range(0, todasPiezas.Length);
        int index2 = UnityEngine.Random.Range(0, todasPiezas.Length);
        // index2 is drawn again until it differs from index, and this loop only ends when the
        // folder holds at least two prefabs.
        while (index == index2)
        {
            index2 = UnityEngine.Random.Range(0, todasPiezas.Length);
        }
        
        GameObject[] piezas = new GameObject[2];
        piezas[0] = todasPiezas[index];
        piezas[1] = todasPiezas[index2];
        return piezas;
    }

    /// <summary>
    /// Unlike GetPiezaCantidad, each word maps to one fixed hand prefab instead of a random one.
    /// Unmatched words return null, and `as` also gives null when the asset is not a GameObject.
    /// </summary>
    public GameObject GetPiezaCantidadDedos(string cant)
    {
        if(cant == "uno")
        {
            return Resources.Load("Piezas/Numeros_Mano/1_manos") as GameObject;
        }
        else if(cant == "dos")
        {
            return Resources.Load("Piezas/Numeros_Mano/2_manos") as GameObject;
        }
        else if(cant == "tres")
        {
            return Resources.Load("Piezas/Numeros_Mano/3_manos") as GameObject;
        }
        else if (cant == "cuatro")
        {
            return Resources.Load("Piezas/Numeros_Mano/4_manos") as GameObject;
        }
        else if (cant == "cinco")
        {
            return Resources.Load("Piezas/Numeros_Mano/5_manos") as GameObject;
        }
        else if (cant == "seis")
        {
            return Resources.Load("Piezas/Numeros_Mano/6_manos") as GameObject;
        }
        else if (cant == "siete")
        {
            return Resources.Load("Piezas/Numeros_Mano/7_manos") as GameObject;
        }
        else if (cant == "ocho")
        {
            return Resources.Load("Piezas/Numeros_Mano/8_manos") as GameObject;
        }
        else if (cant == "nueve")
        {
            return Resources.Load("Piezas/Numeros_Mano/9_manos") as GameObject;
        }
        return null;
    }

    /// <summary>
    /// Always returns a two-slot array with a random prefab of the named colour in slot 0. Slot 1
    /// is filled only when cant is 2, and it stays null otherwise.
    /// </summary>
    public GameObject[] GetPiezaColor(string color, int cant)
    {
        GameObject[] todasPiezas = null;

        if (color == "amarillo")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/ColoresObj/Amarillo");

        }
        else if (color == "rojo")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/ColoresObj/Rojo");
        }
        else if (color == "azul")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/ColoresObj/Azul");
        }
        else if (color == "verde")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/ColoresObj/Verde");
        }
        else if(color == "rosa")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/ColoresObj/Rosa");
        }
        else if (color == "naranja")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/ColoresObj/Naranja");
        }
        else if (color == "gris")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/ColoresObj/Gris");
        }
        else if (color == "negro")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/ColoresObj/Negro");
        }
        else if (color == "blanco")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/ColoresObj/Blanco");
        }
        else if (color == "marron")
        {
            todasPiezas = Resources.LoadAll<GameObject>("Piezas/ColoresObj/Marron");
        }
        
        //Conseguimos una pieza aleatoria y, si cant es 2, la siguiente
        int index = UnityEngine.Random.Range(0, todasPiezas.Length);
        GameObject[] pieza = new GameObject[2];
        pieza[0] = todasPiezas[index];
        // The second piece is the next one in load order, wrapping to the start. For example, with
        // 5 prefabs and index 4 it takes index 0, and with a single prefab both slots hold the
        // same object.
        if(cant == 2)
        {
            if(index == (todasPiezas.Length - 1))
            {
                index = 0;
            }
            else
            {
                index += 1;
            }

            pieza[1] = todasPiezas[index];
        }
        
        return pieza;
    }



    /// <summary>
    /// Picks the intruder set for the current type, and the incoming array is never read. Numbers
    /// and colours get letter prefabs, letters and shapes get number prefabs, and any other type
    /// gets a random different category.
    /// </summary>
    public GameObject[] EstablecerIntrusos_Cantidades(GameObject[] PiezasPosibles)
    {
        if (PiezasActuales == TipoPiezas.NUMEROS)
        {
            PiezasPosibles = EstablecerPiezasPosiblesDefinido(PiezasPosibles, TipoPiezas.LETRAS);
        }
        else if (PiezasActuales == TipoPiezas.LETRAS)
        {
            PiezasPosibles = EstablecerPiezasPosiblesDefinido(PiezasPosibles, TipoPiezas.NUMEROS);
        }
        else if (PiezasActuales == TipoPiezas.COLORES)
        {
            PiezasPosibles = EstablecerPiezasPosiblesDefinido(PiezasPosibles, TipoPiezas.LETRAS);
        }
        else if (PiezasActuales == TipoPiezas.FORMAS)
        {
            PiezasPosibles = EstablecerPiezasPosiblesDefinido(PiezasPosibles, TipoPiezas.NUMEROS);
        }
        else
        {
            PiezasPosibles = CentroDatos().EstablecerPiezasPosiblesExcActual(PiezasPosibles);
        }

        return PiezasPosibles;
    }

    /// <summary>
    /// Picks a random prefab from the current type's folder and returns its sprite, so each of
    /// those prefabs needs a SpriteRenderer. The Animales fallback used elsewhere is absent here.
    /// </summary>
    public Sprite GetPiezaAleatoriaActual()
    {
        GameObject[] piezas = null;

        if (PiezasActuales == TipoPiezas.ANIMALES)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Animales");
        }
        else if (PiezasActuales == TipoPiezas.LETRAS)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Letras");
        }
        else if (PiezasActuales == TipoPiezas.NUMEROS)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Numeros");
        }
        else if (PiezasActuales == TipoPiezas.FORMAS)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Formas");
        }
        else if (PiezasActuales == TipoPiezas.ROPA)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Ropa");
        }
        else if (PiezasActuales == TipoPiezas.CASA)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Casa");
        }
        else if (PiezasActuales == TipoPiezas.COLEGIO)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Colegio");
        }
        else if (PiezasActuales == TipoPiezas.COMIDA)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Comida");
        }
        else if (PiezasActuales == TipoPiezas.TRANSPORTE)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Transporte");
        }
        else if (PiezasActuales == TipoPiezas.INSTRUMENTOS)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Instrumentos");
        }
        else if (PiezasActuales == TipoPiezas.COLORES)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Colores");
        }
        else if (PiezasActuales == TipoPiezas.NATURALEZA)
        {
            piezas = Resources.LoadAll<GameObject>("Piezas/Naturaleza");
        }
           
        int index = UnityEngine.Random.Range(0, piezas.Length);
        return piezas[index].GetComponent<SpriteRenderer>().sprite;
 
    }

    /// <summary>
    /// The argument is overwritten without being read: the result is the folder for PiezasActuales,
    /// with Animales for any other value.
    /// </summary>
    public GameObject[] EstablecerPiezasPosibles(GameObject[] PiezasPosibles)
    {
        if (PiezasActuales == TipoPiezas.ANIMALES)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Animales");
        }
        else if (PiezasActuales == TipoPiezas.LETRAS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Letras");
        }
        else if (PiezasActuales == TipoPiezas.NUMEROS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Numeros");
        }
        else if (PiezasActuales == TipoPiezas.FORMAS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Formas");
        }
        else if (PiezasActuales == TipoPiezas.ROPA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Ropa");
        }
        else if (PiezasActuales == TipoPiezas.CASA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Casa");
        }
        else if (PiezasActuales == TipoPiezas.COLEGIO)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Colegio");
        }
        else if (PiezasActuales == TipoPiezas.COMIDA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Comida");
        }
        else if (PiezasActuales == TipoPiezas.TRANSPORTE)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Transporte");
        }
        else if (PiezasActuales == TipoPiezas.INSTRUMENTOS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Instrumentos");
        }
        else if (PiezasActuales == TipoPiezas.COLORES)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Colores");
        }
        else if (PiezasActuales == TipoPiezas.NATURALEZA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Naturaleza");
        }
        else
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Animales");

        return PiezasPosibles;
    }

    /// <summary>
    /// Uses the same folder choice as EstablecerPiezasPosibles and then keeps only prefabs whose
    /// Pieza.cantidad is 1.
    /// </summary>
    public GameObject[] EstablecerPiezasPosiblesCantidad(GameObject[] PiezasPosibles)
    {
        if (PiezasActuales == TipoPiezas.ANIMALES)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Animales");
        }
        else if (PiezasActuales == TipoPiezas.LETRAS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Letras");
        }
        else if (PiezasActuales == TipoPiezas.NUMEROS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Numeros");
        }
        else if (PiezasActuales == TipoPiezas.FORMAS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Formas");
        }
        else if (PiezasActuales == TipoPiezas.ROPA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Ropa");
        }
        else if (PiezasActuales == TipoPiezas.CASA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Casa");
        }
        else if (PiezasActuales == TipoPiezas.COLEGIO)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Colegio");
        }
        else if (PiezasActuales == TipoPiezas.COMIDA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Comida");
        }
        else if (PiezasActuales == TipoPiezas.TRANSPORTE)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Transporte");
        }
        else if (PiezasActuales == TipoPiezas.INSTRUMENTOS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Instrumentos");
        }
        else if (PiezasActuales == TipoPiezas.COLORES)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Colores");
        }
        else if (PiezasActuales == TipoPiezas.NATURALEZA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Naturaleza");
        }
        else
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Animales");

        //Guardamos las piezas seleccionadas con la cantidad 1
        int cant = 0;
        // Two passes are made: the first counts the matches, and the second fills an array of
        // exactly that size. For example, 10 prefabs with three at cantidad 1 give a 3-element
        // array in load order.
        for(int i = 0; i < PiezasPosibles.Length; i++)
        {
            if (PiezasPosibles[i].GetComponent<Pieza>().cantidad == 1)
            {
                cant += 1;
            }
        }

        GameObject[] _piezasGuardar = new GameObject[cant];

        cant = 0;
        //Creamos la lista que se va a devolver
        for (int i = 0; i < PiezasPosibles.Length; i++)
        {
            if (PiezasPosibles[i].GetComponent<Pieza>().cantidad == 1)
            {
                _piezasGuardar[cant] = PiezasPosibles[i];
                cant += 1;
            }
        }

        return _piezasGuardar;
    }

    public GameObject[] EstablecerPiezasPosiblesFormasGirar(GameObject[] PiezasPosibles)
    {

            // Always loads the FormasGirar folder, whatever the current type or argument.
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/FormasGirar");

        return PiezasPosibles;
    }

    /// <summary>
    /// Uses the same folder mapping as EstablecerPiezasPosibles, but keyed by PiezaDef instead of
    /// PiezasActuales.
    /// </summary>
    public GameObject[] EstablecerPiezasPosiblesDefinido(GameObject[] PiezasPosibles, TipoPiezas PiezaDef)
    {
        if (PiezaDef == TipoPiezas.ANIMALES)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Animales");
        }
        else if (PiezaDef == TipoPiezas.LETRAS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Letras");
        }
        else if (PiezaDef == TipoPiezas.NUMEROS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Numeros");
        }
        else if (PiezaDef == TipoPiezas.FORMAS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Formas");
        }
        else if (PiezaDef == TipoPiezas.ROPA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Ropa");
        }
        else if (PiezaDef == TipoPiezas.CASA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Casa");
        }
        else if (PiezaDef == TipoPiezas.COLEGIO)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Colegio");
        }
        else if (PiezaDef == TipoPiezas.COMIDA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Comida");
        }
        else if (PiezaDef == TipoPiezas.TRANSPORTE)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Transporte");
        }
        else if (PiezaDef == TipoPiezas.INSTRUMENTOS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Instrumentos");
        }
        else if (PiezaDef == TipoPiezas.COLORES)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Colores");
        }
        else if (PiezaDef == TipoPiezas.NATURALEZA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Naturaleza");
        }
        else
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/Animales");

        return PiezasPosibles;
    }

    /// <summary>
    /// Loads a category other than the current one, as chosen by TipoAleatorio. The names passed as
    /// exclusions are spelled exactly as TipoAleatorio returns them, which is what lets the
    /// exclusion work.
    /// </summary>
    public GameObject[] EstablecerPiezasPosiblesExcActual(GameObject[] PiezasPosibles)
    {
        if (PiezasActuales == TipoPiezas.ANIMALES)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Animales"));
        }
        else if (PiezasActuales == TipoPiezas.LETRAS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Letras"));
        }
        else if (PiezasActuales == TipoPiezas.NUMEROS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Numeros"));
        }
        else if (PiezasActuales == TipoPiezas.FORMAS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Formas"));
        }
        else if (PiezasActuales == TipoPiezas.ROPA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Ropa"));
        }
        else if (PiezasActuales == TipoPiezas.CASA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Casa"));
        }
        else if (PiezasActuales == TipoPiezas.COLEGIO)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Colegio"));
        }
        else if (PiezasActuales == TipoPiezas.COMIDA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Comida"));
        }
        else if (PiezasActuales == TipoPiezas.TRANSPORTE)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Transporte"));
        }
        else if (PiezasActuales == TipoPiezas.INSTRUMENTOS)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Instrumentos"));
        }
        else if (PiezasActuales == TipoPiezas.COLORES)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Colores"));
        }
        else if (PiezasActuales == TipoPiezas.NATURALEZA)
        {
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Naturaleza"));
        }
        else
            PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/" + TipoAleatorio("Animales"));

        return PiezasPosibles;
    }

    /// <summary>
    /// Draws from 0 to 11, since Range's maximum is exclusive, maps the draw to one of twelve
    /// folder names, and draws again while the name equals excepcion. With a listed exclusion, each
    /// of the other eleven names has a 1 in 11 chance; an unlisted one returns after one draw.
    /// </summary>
    private string TipoAleatorio(string excepcion)
    {
        int rand = 0;

        string tipo = string.Empty;

        do
        {
            rand = UnityEngine.Random.Range(0, 12);
            if (rand == 0)
            {
                tipo = "Letras";
            }
                
            else if (rand == 1)
            {
                tipo = "Numeros";
            }

            else if (rand == 2)
            {
                tipo = "Formas";
            }

            else if (rand == 3)
            {
                tipo = "Ropa";
            }

            else if (rand == 4)
            {
                tipo = "Casa";
            }
                
            else if (rand == 5)
            {
                tipo = "Colegio";
            }
                
            else if (rand == 6)
            {
                tipo = "Comida";
            }                

            else if (rand == 7)
            {
                tipo = "Transporte";
            }
                
            else if (rand == 8)
            {
                tipo = "Instrumentos";
            }

            else if (rand == 9)
            {
                tipo = "Colores";
            }

            else if (rand == 10)
            {
                tipo = "Naturaleza";
            }
                
            else if (rand == 11)
            {
                tipo = "Animales";
            }

        } while (tipo == excepcion);
        return tipo;
    }

    //Instancia un efecto de check de acierto
    public void PonerCheck(GameObject obj)
    {
        // z is raised by 0.5 so the effect sits at a different depth from obj rather than at
        // exactly the same position.
        Vector3 posicion = obj.transform.position;
        posicion.z += 0.5f;

        GameObject efecto = GameObject.Instantiate(Resources.Load("Efectos/EfectoCheck") as GameObject, posicion, Quaternion.identity);
        GameObject efectoCheck = GameObject.Instantiate(Resources.Load("Animaciones/Check") as GameObject, posicion, Quaternion.identity);
        // Both spawned objects are destroyed after 1.5 seconds, so callers never need to clean
        // them up.
        Destroy(efectoCheck, 1.5f);
        Destroy(efecto, 1.5f);
    }

    public void PonerCheckSinSonido(GameObject obj)
    {
        Vector3 posicion = obj.transform.position;
        posicion.z += 0.5f;

        GameObject efecto = GameObject.Instantiate(Resources.Load("Efectos/EfectoCheck") as GameObject, posicion, Quaternion.identity);
        GameObject efectoCheck = GameObject.Instantiate(Resources.Load("Animaciones/Check") as GameObject, posicion, Quaternion.identity);
        // Stops the AudioSource on the Check prefab right after it is created, which leaves only
        // the visual. The prefab needs that component on its root, or GetComponent gives null
        // here.
        efectoCheck.GetComponent<AudioSource>().Stop();
        Destroy(efectoCheck, 1.5f);
        Destroy(efecto, 1.5f);
    }

    //Pone una equis
    public void PonerCancel(GameObject obj)
    {
        Vector3 posicion = obj.transform.position;
        posicion.z += 0.5f;

        GameObject efectoCancel = GameObject.Instantiate(Resources.Load("Animaciones/Cancel") as GameObject, posicion, Quaternion.identity);
        Destroy(efectoCancel, 1.5f);
    }

    public void PonerCancel(Vector3 posicion)
    {
        // Vector3 is a struct, so raising z changes only this local copy and not the caller's
        // value.
        posicion.z += 0.5f;

        GameObject efectoCancel = GameObject.Instantiate(Resources.Load("Animaciones/Cancel") as GameObject, posicion, Quaternion.identity);
        Destroy(efectoCancel, 1.5f);
    }

    /// <summary>
    /// Only levels below 6 change progress, but the user is saved and the level buttons are
    /// refreshed in every case. For example, finishing level 3 raises the stored level for the
    /// current game and type to at least 4.
    /// </summary>
    public void ActualizarProgreso(int nivelSuperado)
    {
        if (nivelSuperado < 6 )
            SetLevelTipoJuego(JuegoActual, PiezasActuales, nivelSuperado);
        this.GuardarDatosUsuarioActual();
        ActualizarNiveles();

    }

    /// <summary>
    /// Game types other than PUZZLE, MEMORIA and LOGICA change nothing.
    /// </summary>
    private void SetLevelTipoJuego(TipoJuego T_juego, TipoPiezas T_pieza, int nivelSuperado)
    {
        if (T_juego == TipoJuego.PUZZLE)
        {
            SetNivelJuego(Puzzles, T_pieza, nivelSuperado);
        }
        else if (T_juego == TipoJuego.MEMORIA)
        {
            SetNivelJuego(Memorias, T_pieza, nivelSuperado);
        }
        else if (T_juego == TipoJuego.LOGICA)
        {
            SetNivelJuego(Logicas, T_pieza, nivelSuperado);
        }
    }

    /// <summary>
    /// Translates the piece type into the uppercase prefix used in the progress strings, and
    /// unmatched types change nothing.
    /// </summary>
    private void SetNivelJuego(List<string> _lista, TipoPiezas T_pieza, int nivelSuperado)
    {
        if (T_pieza == TipoPiezas.ANIMALES)
        {
            IncrementarNivel(_lista, "ANIMALES", nivelSuperado);
        }
        else if (T_pieza == TipoPiezas.CASA)
        {
            IncrementarNivel(_lista, "CASA", nivelSuperado);
        }
        else if (T_pieza == TipoPiezas.COLEGIO)
        {
            IncrementarNivel(_lista, "COLEGIO", nivelSuperado);
        }
        else if (T_pieza == TipoPiezas.COLORES)
        {
            IncrementarNivel(_lista, "COLORES", nivelSuperado);
        }
        else if (T_pieza == TipoPiezas.COMIDA)
        {
            IncrementarNivel(_lista, "COMIDA", nivelSuperado);
        }
        else if (T_pieza == TipoPiezas.INSTRUMENTOS)
        {
            IncrementarNivel(_lista, "INSTRUMENTOS", nivelSuperado);
        }
        else if (T_pieza == TipoPiezas.FORMAS)
        {
            IncrementarNivel(_lista, "FORMAS", nivelSuperado);
        }
        else if (T_pieza == TipoPiezas.LETRAS)
        {
            IncrementarNivel(_lista, "LETRAS", nivelSuperado);
        }
        else if (T_pieza == TipoPiezas.NATURALEZA)
        {
            IncrementarNivel(_lista, "NATURALEZA", nivelSuperado);
        }
        else if (T_pieza == TipoPiezas.NUMEROS)
        {
            IncrementarNivel(_lista, "NUMEROS", nivelSuperado);
        }
        else if (T_pieza == TipoPiezas.ROPA)
        {
            IncrementarNivel(_lista, "ROPA", nivelSuperado);
        }
        else if (T_pieza == TipoPiezas.TRANSPORTE)
        {
            IncrementarNivel(_lista, "TRANSPORTE", nivelSuperado);
        }
        
    }

    /// <summary>
    /// Removes the type's entry and appends "TYPE-n", where n is the larger of the stored level and
    /// nivelSuperado+1, capped at 6. For example, "ANIMALES-2" with nivelSuperado 3 becomes
    /// "ANIMALES-4", while nivelSuperado 1 keeps it at 2 but moves it to the end of the list.
    /// </summary>
    private void IncrementarNivel(List<string> listado, string _tipo_pieza, int nivelSuperado)
    {
        string itemEncontrado = string.Empty;
        int itemNivelEncontrado = 1;
        foreach (string item in listado)
        {
            // int.Parse needs the part after '-' to be a number, or it throws FormatException. If
            // several entries match, the last one is the one kept.
            string[] _itemString = item.Split('-');
            if (_itemString[0] == _tipo_pieza)
            {
                itemEncontrado = item;
                itemNivelEncontrado = int.Parse(_itemString[1]);
            }
        }
        listado.Remove(itemEncontrado);

        // With no entry for the type, itemNivelEncontrado stays 1, so the appended level is
        // nivelSuperado+1, capped at 6.
        int _valorGuardar = 1;

        nivelSuperado += 1;
        //Compruebo si es mayor
        if (nivelSuperado > itemNivelEncontrado)
        {
            _valorGuardar = nivelSuperado;
        }
        else
        {
            _valorGuardar = itemNivelEncontrado;
        }

        if (_valorGuardar > 6)
        {
            _valorGuardar = 6;
        }
        listado.Add(_tipo_pieza + "-" + _valorGuardar.ToString());
    }

    /// <summary>
    /// Returns the highest unlocked level for the current game and piece type. It gives 1 when the
    /// game type, the piece type or the entry is unknown.
    /// </summary>
    public int NivelBloqueo()
    {
        return GetLevelTipoJuego(JuegoActual, PiezasActuales);
    }


    private int GetLevelTipoJuego(TipoJuego T_juego, TipoPiezas T_pieza)
    {
        if (T_juego == TipoJuego.PUZZLE)
        {
            return GetNivelJuego(Puzzles, T_pieza);
        }
        else if (T_juego == TipoJuego.MEMORIA)
        {
            return GetNivelJuego(Memorias, T_pieza);
        }
        else if (T_juego == TipoJuego.LOGICA)
        {
            return GetNivelJuego(Logicas, T_pieza);
        }
        return 1;
    }

    private int GetNivelJuego(List<string> _lista, TipoPiezas T_pieza)
    {
        if (T_pieza == TipoPiezas.ANIMALES)
        {
            return GetNivelJuegoPieza(_lista, "ANIMALES");
        }
        else if (T_pieza == TipoPiezas.CASA)
        {
            return GetNivelJuegoPieza(_lista, "CASA");
        }
        else if (T_pieza == TipoPiezas.COLEGIO)
        {
            return GetNivelJuegoPieza(_lista, "COLEGIO");
        }
        else if (T_pieza == TipoPiezas.COLORES)
        {
            return GetNivelJuegoPieza(_lista, "COLORES");
        }
        else if (T_pieza == TipoPiezas.COMIDA)
        {
            return GetNivelJuegoPieza(_lista, "COMIDA");
        }
        else if (T_pieza == TipoPiezas.INSTRUMENTOS)
        {
            return GetNivelJuegoPieza(_lista, "INSTRUMENTOS");
        }
        else if (T_pieza == TipoPiezas.FORMAS)
        {
            return GetNivelJuegoPieza(_lista, "FORMAS");
        }
        else if (T_pieza == TipoPiezas.LETRAS)
        {
            return GetNivelJuegoPieza(_lista, "LETRAS");
        }
        else if (T_pieza == TipoPiezas.NATURALEZA)
        {
            return GetNivelJuegoPieza(_lista, "NATURALEZA");
        }
        else if (T_pieza == TipoPiezas.NUMEROS)
        {
            return GetNivelJuegoPieza(_lista, "NUMEROS");
        }
        else if (T_pieza == TipoPiezas.ROPA)
        {
            return GetNivelJuegoPieza(_lista, "ROPA");
        }
        else if (T_pieza == TipoPiezas.TRANSPORTE)
        {
            return GetNivelJuegoPieza(_lista,"TRANSPORTE");
        }
        return 1;
    }

    /// <summary>
    /// Returns the level of the first matching entry, while IncrementarNivel works on the last; the
    /// two agree as long as each type has a single entry.
    /// </summary>
    private int GetNivelJuegoPieza(List<string> listado, string _tipo_pieza)
    {
        foreach (string item in listado)
        {
            string[] _itemString = item.Split('-');
            if (_itemString[0] == _tipo_pieza)
            {
                return int.Parse(_itemString[1]);
            }
        }
        return 1;
    }

    //Comprueba los botones en el select de niveles
    public void ActualizarNiveles()
    {
        // Searches only the hierarchy under the object tagged MainCamera, and by default inactive
        // children are skipped.
        BotonNivel[] scripts = Camera.main.GetComponentsInChildren<BotonNivel>();
        for (int i = 0; i < scripts.Length; i++)
        {
            scripts[i].ActualizarBloqueo();
        }
    }

    public void ActualizarVolumenEscena()
    {
        // Tells each active Volumen component in the loaded scenes to reread the volume.
        Volumen[] volumes = FindObjectsOfType(typeof(Volumen)) as Volumen[];
        for (int i = 0; i < volumes.Length; i++)
        {
            volumes[i].ActualizarVolumen();
        }
    }

    public void StopVolumenEscena()
    {
        Volumen[] volumes = FindObjectsOfType(typeof(Volumen)) as Volumen[];
        for (int i = 0; i < volumes.Length; i++)
        {
            // Only Volumen objects that also carry an AudioSource on the same GameObject are
            // stopped, and the others are skipped.
            if (volumes[i].gameObject.GetComponent<AudioSource>() != null)
                volumes[i].gameObject.GetComponent<AudioSource>().Stop();
        }
    }

}
