/*
 * Builds and advances the rounds of one puzzle level. Awake reads the current level and piece type
 * from the shared DatosJuego store and sets how many entries the series holds. Start picks the
 * candidate prefabs, and IniciarPiezas creates one reusable piece object, draws that many distinct
 * random candidates into Piezas and shows the first round. Each CrearSiguiente call refits the
 * same PiezaActual with the next entries, chosen through the shared cursor contador, until the
 * series runs out and NivelSuperado plays the completion sequence. Levels 1, 4 and 5 show one part
 * per round, and levels 2 and 3 show two or three parts, taken from consecutive entries or derived
 * from one entry through DatosJuego lookups.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity component whose public fields are serialized scene references. Marcador is already used
/// inside Awake, so it must be assigned before the scene starts.
/// </summary>
public class CrearPuzzle : MonoBehaviour
{
	/// <summary>
	/// Score display. ActualizarMarcador writes "actual/final" into its TextMeshProUGUI component,
	/// and NivelSuperado and MostrarNivelesDesdePausa hide it.
	/// </summary>
	public GameObject Marcador;
	/// <summary>
	/// Hidden by ActualizarMarcador once the score reaches its final value, by NivelSuperado, and
	/// by MostrarNivelesDesdePausa.
	/// </summary>
	public GameObject Ajustes;
	/// <summary>
	/// Hidden together with Marcador and Ajustes when the level ends or the player leaves through
	/// the pause path.
	/// </summary>
	public GameObject ABC;
	/// <summary>
	/// Level menu object. MostrarNiveles slides it to (0, 0, 1) and calls its Niveles component's
	/// ActivarTodo.
	/// </summary>
	public GameObject Niveles;
	/// <summary>
	/// Completion banner. It needs a Formato component for the letter animation and an AudioSource
	/// for the completion sound.
	/// </summary>
	public GameObject LetrasNivelSuperado;
	/// <summary>
	/// Label that PonerNombreActual moves on screen and fills. It needs TextMeshPro and Formato
	/// components.
	/// </summary>
	public GameObject Nombre;
	/// <summary>
	/// Prefab instantiated for levels 1, 4 and 5. Its PiezaPuzzle child carries the Pieza,
	/// PiezaNegra and Nombre objects that CrearPiezasUnaParte fills.
	/// </summary>
	public GameObject pieza_1PARTE;
	/// <summary>
	/// Prefab for level 2. Its root must carry a PiezaDoble component, which the two-part builders
	/// read for parts, images and texts.
	/// </summary>
	public GameObject pieza_2PARTES;
	/// <summary>
	/// Prefab for level 3. Its root must carry a PiezaTriple component with three parts, three
	/// images and three texts.
	/// </summary>
	public GameObject pieza_3PARTES;
	public GameObject pieza_4PARTES;
	/// <summary>
	/// Shown only on level 4 and hidden again in NivelSuperado.
	/// </summary>
	public GameObject DeslizadorGiro;
	/// <summary>
	/// Shown only on level 5 and hidden again in NivelSuperado.
	/// </summary>
	public GameObject DeslizadorEscala;
	/// <summary>
	/// Candidate pool. Start replaces the Inspector value, and IniciarPiezas may narrow it for
	/// letters before any index into it is drawn, so every value in posiciones stays within its
	/// length.
	/// </summary>
	public GameObject[] PiezasPosibles;
	/// <summary>
	/// Cursor into Piezas for the next unused entry. Each builder advances it by 1, 2 or 3,
	/// CrearSiguiente compares it with CantidadSerie, and ActualizarMarcador uses it as the score
	/// numerator.
	/// </summary>
	private int contador;
	/// <summary>
	/// The series for this play, with length CantidadSerie. Entry i is
	/// PiezasPosibles[posiciones[i]].
	/// </summary>
	private GameObject[] Piezas;
	/// <summary>
	/// Random indices into PiezasPosibles, one for each series entry, made pairwise distinct by
	/// EliminarRepetidos.
	/// </summary>
	private int[] posiciones;
	/// <summary>
	/// The single piece instance that every round reuses. Only its sprites, texts, positions,
	/// rotation and scale change between rounds, and it is destroyed when the level ends.
	/// </summary>
	private GameObject PiezaActual;
	/// <summary>
	/// Number of Piezas entries in the series. It is 9 unless Awake picks another value for level 2
	/// or 3.
	/// </summary>
	private int CantidadSerie;
	/// <summary>
	/// Level read once in Awake. Only the values 1 to 5 have branches in this class.
	/// </summary>
	private int Nivel;
	/// <summary>
	/// Placement score for the current round. CrearSiguiente resets it and ColocarPieza raises it.
	/// </summary>
	private int PiezasColocadas;

	/// <summary>
	/// Unity runs Awake before Start, so Nivel and CantidadSerie are set before Start uses them to
	/// choose the pool and size the arrays.
	/// </summary>
	private void Awake()
	{
		// Records in the shared store that the puzzle game is the active mode, before the level is
		// read.
		DatosJuego.CentroDatos().setTipoJuego(TipoJuego.PUZZLE);
		// Level number held by the shared store. It decides every branch below and in the rest of
		// this class.
		Nivel = DatosJuego.CentroDatos().RecuperarNivelActual();
		// The series always starts at its first entry.
		contador = 0;
		// Default series length for level 1, levels 4 and 5, and any level without a branch below.
		CantidadSerie = 9;
		// Level 2 sizes the series by how many entries each round consumes.
		if (Nivel == 2)
		{
			if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.COLORES
				|| DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.NUMEROS
				|| DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
			{
				// Colours, numbers and letters use one entry per round and derive the second part,
				// so 8 entries give 8 rounds.
				CantidadSerie = 8;
			}
			else
			{
				// Other types take two consecutive entries per round, so 16 entries give 8 rounds,
				// and the even count keeps contador + 1 in range.
				CantidadSerie = 16;
			}
		}
		else if (Nivel == 3)
		{
			// Level 3 applies the same split, with three parts per round.
			if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.COLORES
				|| DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.NUMEROS
				|| DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
			{
				// One entry per round for colours, numbers and letters, so 5 rounds.
				CantidadSerie = 5;
			}
			else
			{
				// Three consecutive entries per round, so 15 entries give 5 rounds, and the last
				// round reads indices 12 to 14.
				CantidadSerie = 15;
			}
		}
		// With contador at 0 this shows a starting score such as "0/9", or "0/8" for generic level
		// 2, because that case halves both values.
		ActualizarMarcador();
	}

	/// <summary>
	/// Chooses the candidate pool, then builds the series and the first round.
	/// </summary>
	private void Start()
	{
		// Forms on level 4 take their pool from the Resources folder "Piezas/FormasGirar" instead
		// of the Inspector array.
		if (Nivel == 4 && DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.FORMAS)
		{
			PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/FormasGirar");
		}
		else if (Nivel == 4 && DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			// Letters on level 4 use the Resources folder "Piezas/LetrasGirar" in the same way.
			PiezasPosibles = Resources.LoadAll<GameObject>("Piezas/LetrasGirar");
		}
		else
		{
			// Every other level and type gets the pool that the shared store returns for the
			// Inspector array.
			PiezasPosibles = DatosJuego.CentroDatos().EstablecerPiezasPosibles(PiezasPosibles);
		}
		// Needs PiezasPosibles to be final before indices are drawn.
		IniciarPiezas();
	}

	/// <summary>
	/// The order matters: create the piece for the level, narrow the letter pool, draw indices
	/// within that pool, remove repeats, map indices to prefabs, then show the first round. For a
	/// level outside 1 to 5 no piece is created.
	/// </summary>
	private void IniciarPiezas()
	{
		if (Nivel == 1)
		{
			// Every level creates its piece at the origin with no rotation. The builders then set
			// the real positions.
			PiezaActual = Instantiate(pieza_1PARTE, Vector3.zero, Quaternion.identity);
			// Needs Camera.main to carry an OnTouch component whose Interfaz object becomes the
			// parent. Assigning transform.parent keeps the world position.
			PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
		}
		else if (Nivel == 2)
		{
			// Level 2 uses the two-part prefab.
			PiezaActual = Instantiate(pieza_2PARTES, Vector3.zero, Quaternion.identity);
			PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
			// For letters the pool is narrowed here, before posiciones is drawn, so later indices
			// cannot point past the shorter array.
			if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
			{
				PiezasPosibles = DatosJuego.CentroDatos().EliminarLetrasSinPiezas(PiezasPosibles, 1);
			}
		}
		// Nivel holds one value, so at most one of these level blocks runs even though this one
		// starts a new if chain.
		if (Nivel == 3)
		{
			// Level 3 uses the three-part prefab and narrows the letter pool in the same way as
			// level 2.
			PiezaActual = Instantiate(pieza_3PARTES, Vector3.zero, Quaternion.identity);
			PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
			if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
			{
				PiezasPosibles = DatosJuego.CentroDatos().EliminarLetrasSinPiezas(PiezasPosibles, 2);
			}
		}
		else if (Nivel == 4)
		{
			// Level 4 reuses the single-part prefab and adds the rotation slider.
			PiezaActual = Instantiate(pieza_1PARTE, Vector3.zero, Quaternion.identity);
			PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
			DeslizadorGiro.SetActive(true);
		}
		if (Nivel == 5)
		{
			// Level 5 reuses the single-part prefab and adds the scale slider.
			PiezaActual = Instantiate(pieza_1PARTE, Vector3.zero, Quaternion.identity);
			PiezaActual.transform.parent = Camera.main.GetComponent<OnTouch>().Interfaz.transform;
			DeslizadorEscala.SetActive(true);
		}
		// One random slot for each series entry.
		posiciones = new int[CantidadSerie];
		for (int i = 0; i < CantidadSerie; i++)
		{
			// The integer Random.Range excludes its maximum, so values run from 0 to
			// PiezasPosibles.Length - 1.
			posiciones[i] = UnityEngine.Random.Range(0, PiezasPosibles.Length);
		}
		// Repeats are replaced in place, so no prefab appears twice in the series.
		EliminarRepetidos(posiciones);
		// Same length as posiciones, which CrearListaPiezas relies on when it walks both arrays
		// together.
		Piezas = new GameObject[CantidadSerie];
		CrearListaPiezas();
		// Asks Unity to release assets that nothing references any more, such as Resources items
		// loaded but not kept.
		Resources.UnloadUnusedAssets();
		// Shows the first round. Later rounds come from further calls to this public method.
		CrearSiguiente();
	}

	/// <summary>
	/// Starts the next round, or ends the level once the series is used up. For example, on level 1
	/// the ninth round leaves contador at 9, and the next call goes to NivelSuperado.
	/// </summary>
	public void CrearSiguiente()
	{
		// Each round starts its placement score from zero, whether a round follows or the level
		// ends.
		PiezasColocadas = 0;
		// contador counts consumed entries, so this test holds while at least one entry is left.
		if (contador < CantidadSerie)
		{
			if (Nivel == 1)
			{
				// Level 1 refits the shared piece with the next single entry.
				CrearPiezasUnaParte(PiezaActual);
			}
			else if (Nivel == 2)
			{
				// Level 2 picks a two-part builder by piece type.
				CrearPiezaDosPartes();
			}
			else if (Nivel == 3)
			{
				// Level 3 picks a three-part builder by piece type.
				CrearPiezaTresPartes();
			}
			else if (Nivel == 4)
			{
				// Level 4 uses the single-part builder, which also applies a random rotation.
				CrearPiezasUnaParte(PiezaActual);
			}
			else if (Nivel == 5)
			{
				// Level 5 uses the single-part builder, which also applies a random scale.
				CrearPiezasUnaParte(PiezaActual);
			}
			// Releases assets that the previous round no longer references.
			Resources.UnloadUnusedAssets();
		}
		else
		{
			// Runs once contador has reached CantidadSerie.
			NivelSuperado();
		}
	}

	/// <summary>
	/// Refits a single-part piece with entry Piezas[contador]. It sets the collider, positions,
	/// sprites, colour, localized name, letter flag, effect and voice, then applies the level 4
	/// rotation or level 5 scale and advances the cursor by one.
	/// </summary>
	private void CrearPiezasUnaParte(GameObject PiezaConTipo)
	{
		(PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().Pieza.GetComponent<BoxCollider2D>()).enabled = true;
		// The movable Pieza starts at the upper right and PiezaNegra at the lower left. PiezaNegra
		// sits deeper on z (4 against 2).
		PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().Pieza.transform.position = new Vector3(4f, 1.5f, 2f);
		PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.transform.position = new Vector3(-4f, -1.8f, 4f);
		// Both objects get the entry's sprite, but only Pieza receives the entry's colour below.
		PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().Pieza.GetComponent<SpriteRenderer>().sprite = Piezas[contador].GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<SpriteRenderer>().sprite = Piezas[contador].GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().Pieza.GetComponent<SpriteRenderer>().color = Piezas[contador].GetComponent<SpriteRenderer>().color;
		// Starts empty, so a language other than the three handled below leaves the label blank.
		string nombre = string.Empty;
		if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
		{
			// Spanish, Catalan and English each read their own name field from the entry's Pieza
			// component.
			nombre = Piezas[contador].GetComponent<Pieza>().Nombre_Spanish;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
		{
			nombre = Piezas[contador].GetComponent<Pieza>().Nombre_Catalan;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
		{
			nombre = Piezas[contador].GetComponent<Pieza>().Nombre_English;
		}
		// The chosen name goes to the TextMeshPro on the piece's Nombre object.
		PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().Nombre.GetComponent<TextMeshPro>().text = nombre;
		// Letter series mark the Formato under PiezaNegra as a letter when such a component
		// exists.
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			if (PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponentInChildren<Formato>() != null)
			{
				PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponentInChildren<Formato>().Letra = true;
			}
		}
		// Passes the entry's effect, or null when it has none.
		if (Piezas[contador].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		// The voice clip goes straight onto PiezaNegra's AudioSource, which ColocarPieza plays
		// when that object is passed to it.
		PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<AudioSource>().clip = Piezas[contador].GetComponent<Pieza>().VozActual();
		// Reformats the name text only when a Formato component is present.
		if (PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().Nombre.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().Nombre.GetComponent<Formato>().ActualizarFormato();
		}
		if (Nivel == 4)
		{
			// Transform.Rotate adds to the current rotation. The turn is drawn between 30 and 170
			// degrees in either direction, so it is never within 30 degrees of the current angle.
			float rotarIzq = UnityEngine.Random.Range(-170f, -30f);
			float rotarDer = UnityEngine.Random.Range(30f, 170f);
			// The integer range excludes 2, so lado is 0 or 1 with even chances.
			int lado = UnityEngine.Random.Range(0, 2);
			if (lado == 0)
			{
				PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().Pieza.transform.Rotate(new Vector3(0, 0, rotarIzq));
			}
			else
			{
				PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().Pieza.transform.Rotate(new Vector3(0, 0, rotarDer));
			}
		}
		if (Nivel == 5)
		{
			// The z scale stays unchanged, and only x and y get a new value.
			Vector3 escala = PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().Pieza.transform.localScale;
			// Small values fall between 0.16 and 0.35 and large ones between 0.7 and 0.8, so a
			// round shows the piece clearly shrunk or clearly enlarged.
			float escalaPequena = UnityEngine.Random.Range(0.16f, 0.35f);
			float escalaGrande = UnityEngine.Random.Range(0.7f, 0.8f);
			int lado = UnityEngine.Random.Range(0, 2);
			if (lado == 0)
			{
				escala.x = escalaPequena;
				escala.y = escalaPequena;
			}
			else
			{
				escala.x = escalaGrande;
				escala.y = escalaGrande;
			}
			PiezaConTipo.GetComponentInChildren<PiezaPuzzle>().Pieza.transform.localScale = escala;
		}
		// One entry used per round, so level 1 ends after 9 calls.
		contador++;
	}

	/// <summary>
	/// Chooses the two-part builder by piece type. Colours, numbers and letters derive the second
	/// part from one entry, and every other type pairs two consecutive entries.
	/// </summary>
	private void CrearPiezaDosPartes()
	{
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.COLORES)
		{
			CrearPiezasDosPartesColor(PiezaActual);
		}
		else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.NUMEROS)
		{
			CrearPiezasDosPartesNumeros(PiezaActual);
		}
		else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			CrearPiezasDosPartesLetras(PiezaActual);
		}
		else
		{
			CrearPiezasDosPartes(PiezaActual);
		}
	}

	/// <summary>
	/// Two-part round built from entries contador and contador + 1. It advances the cursor by two,
	/// which is why ActualizarMarcador halves both counts for this case.
	/// </summary>
	private void CrearPiezasDosPartes(GameObject PiezaConTipo)
	{
		(PiezaConTipo.GetComponent<PiezaDoble>().Parte1.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaDoble>().Parte2.GetComponent<BoxCollider2D>()).enabled = true;
		// Picks 0 or 1 to decide which part takes the right-hand slot and which the left-hand one.
		int Orden = UnityEngine.Random.Range(0, 2);
		Vector3 P1 = Vector3.zero;
		Vector3 P2 = Vector3.zero;
		if (Orden == 0)
		{
			// With Orden 0, part 1 goes right at (3.7, -2.7) and part 2 goes left at (-3.5, -2.9).
			P1 = new Vector3(3.7f, -2.7f, 2f);
			P2 = new Vector3(-3.5f, -2.9f, 2f);
		}
		else if (Orden == 1)
		{
			// With Orden 1 the two slots are swapped.
			P2 = new Vector3(3.7f, -2.7f, 2f);
			P1 = new Vector3(-3.5f, -2.9f, 2f);
		}
		// The PiezaDoble root is placed at (0, 0, 1), and each part then goes to its slot in world
		// space.
		PiezaConTipo.GetComponent<PiezaDoble>().transform.position = new Vector3(0f, 0f, 1f);
		PiezaConTipo.GetComponent<PiezaDoble>().Parte1.transform.position = P1;
		PiezaConTipo.GetComponent<PiezaDoble>().Parte2.transform.position = P2;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte1.GetComponent<SpriteRenderer>().sprite = Piezas[contador].GetComponent<SpriteRenderer>().sprite;
		// Uses the following entry. With CantidadSerie 16 and contador stepping 0, 2, ..., 14, the
		// highest index read is 15.
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte2.GetComponent<SpriteRenderer>().sprite = Piezas[contador + 1].GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte1.GetComponent<SpriteRenderer>().color = Piezas[contador].GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte2.GetComponent<SpriteRenderer>().color = Piezas[contador + 1].GetComponent<SpriteRenderer>().color;
		// Names stay empty for a language other than the three handled.
		string nombre1 = string.Empty;
		string nombre2 = string.Empty;
		if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Spanish;
			nombre2 = Piezas[contador + 1].GetComponent<Pieza>().Nombre_Spanish;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Catalan;
			nombre2 = Piezas[contador + 1].GetComponent<Pieza>().Nombre_Catalan;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_English;
			nombre2 = Piezas[contador + 1].GetComponent<Pieza>().Nombre_English;
		}
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<TextMeshPro>().text = nombre1;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<TextMeshPro>().text = nombre2;
		// Marks Texto1's Formato as a letter only for letter series.
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			if (PiezaConTipo.GetComponent<PiezaDoble>().Texto1.GetComponent<Formato>() != null)
			{
				PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>().Letra = true;
			}
		}
		// Each part's PiezaNegra gets the voice of its own entry through PiezaSombra.SetVoz.
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Piezas[contador].GetComponent<Pieza>().VozActual());
		// Each part's PiezaPuzzle gets its entry's effect, or null when it has none.
		if (Piezas[contador].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Piezas[contador + 1].GetComponent<Pieza>().VozActual());
		if (Piezas[contador + 1].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador + 1].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		// Texts are reformatted only where a Formato component exists.
		if (PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<Formato>().ActualizarFormato();
		}
		// Two entries consumed, so 16 entries give 8 rounds.
		contador++;
		contador++;
	}

	/// <summary>
	/// Two-part number round. Part 1 shows entry contador, and part 2 shows the quantity piece that
	/// DatosJuego returns for that entry's ID. Only one series entry is consumed.
	/// </summary>
	private void CrearPiezasDosPartesNumeros(GameObject PiezaConTipo)
	{
		(PiezaConTipo.GetComponent<PiezaDoble>().Parte1.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaDoble>().Parte2.GetComponent<BoxCollider2D>()).enabled = true;
		// Same random left/right swap as the other two-part builders.
		int Orden = UnityEngine.Random.Range(0, 2);
		Vector3 P1 = Vector3.zero;
		Vector3 P2 = Vector3.zero;
		if (Orden == 0)
		{
			P1 = new Vector3(3.7f, -2.7f, 2f);
			P2 = new Vector3(-3.5f, -2.9f, 2f);
		}
		else if (Orden == 1)
		{
			P2 = new Vector3(3.7f, -2.7f, 2f);
			P1 = new Vector3(-3.5f, -2.9f, 2f);
		}
		PiezaConTipo.GetComponent<PiezaDoble>().transform.position = new Vector3(0f, 0f, 1f);
		PiezaConTipo.GetComponent<PiezaDoble>().Parte1.transform.position = P1;
		PiezaConTipo.GetComponent<PiezaDoble>().Parte2.transform.position = P2;
		// Looks up the quantity piece by the entry's ID. Its sprite, colour, name, voice and
		// effect fill part 2.
		GameObject Cantidad = DatosJuego.CentroDatos().GetPiezaCantidad(Piezas[contador].GetComponent<Pieza>().ID);
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte1.GetComponent<SpriteRenderer>().sprite = Piezas[contador].GetComponent<SpriteRenderer>().sprite;
		// Part 2's image comes from the looked-up piece, not from the series.
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte2.GetComponent<SpriteRenderer>().sprite = Cantidad.GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte1.GetComponent<SpriteRenderer>().color = Piezas[contador].GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte2.GetComponent<SpriteRenderer>().color = Cantidad.GetComponent<SpriteRenderer>().color;
		string nombre1 = string.Empty;
		string nombre2 = string.Empty;
		// Part 1 names come from the series entry and part 2 names from the quantity piece.
		if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Spanish;
			nombre2 = Cantidad.GetComponent<Pieza>().Nombre_Spanish;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Catalan;
			nombre2 = Cantidad.GetComponent<Pieza>().Nombre_Catalan;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_English;
			nombre2 = Cantidad.GetComponent<Pieza>().Nombre_English;
		}
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<TextMeshPro>().text = nombre1;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<TextMeshPro>().text = nombre2;
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			if (PiezaConTipo.GetComponent<PiezaDoble>().Texto1.GetComponent<Formato>() != null)
			{
				PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>().Letra = true;
			}
		}
		// Voices and effects follow the same split: the entry for part 1, the quantity piece for
		// part 2.
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Piezas[contador].GetComponent<Pieza>().VozActual());
		if (Piezas[contador].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Cantidad.GetComponent<Pieza>().VozActual());
		if (Cantidad.GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(Cantidad.GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<Formato>().ActualizarFormato();
		}
		// One entry per round, so CantidadSerie 8 gives 8 rounds and the score counts contador
		// directly.
		contador++;
	}

	/// <summary>
	/// Two-part letter round. Part 1 shows entry contador, and part 2 shows the piece that
	/// GetPiezaLetra returns for that entry's ID. One entry is consumed per round.
	/// </summary>
	private void CrearPiezasDosPartesLetras(GameObject PiezaConTipo)
	{
		(PiezaConTipo.GetComponent<PiezaDoble>().Parte1.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaDoble>().Parte2.GetComponent<BoxCollider2D>()).enabled = true;
		// Random left/right order of the two parts.
		int Orden = UnityEngine.Random.Range(0, 2);
		Vector3 P1 = Vector3.zero;
		Vector3 P2 = Vector3.zero;
		if (Orden == 0)
		{
			P1 = new Vector3(3.7f, -2.7f, 2f);
			P2 = new Vector3(-3.5f, -2.9f, 2f);
		}
		else if (Orden == 1)
		{
			P2 = new Vector3(3.7f, -2.7f, 2f);
			P1 = new Vector3(-3.5f, -2.9f, 2f);
		}
		PiezaConTipo.GetComponent<PiezaDoble>().transform.position = new Vector3(0f, 0f, 1f);
		PiezaConTipo.GetComponent<PiezaDoble>().Parte1.transform.position = P1;
		PiezaConTipo.GetComponent<PiezaDoble>().Parte2.transform.position = P2;
		// The partner piece is looked up by ID, and the pool was narrowed in IniciarPiezas before
		// the series was drawn.
		GameObject Negra = DatosJuego.CentroDatos().GetPiezaLetra(Piezas[contador].GetComponent<Pieza>().ID);
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte1.GetComponent<SpriteRenderer>().sprite = Piezas[contador].GetComponent<SpriteRenderer>().sprite;
		// Part 2's sprite, colour, names, voice and effect all come from the looked-up partner.
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte2.GetComponent<SpriteRenderer>().sprite = Negra.GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte1.GetComponent<SpriteRenderer>().color = Piezas[contador].GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte2.GetComponent<SpriteRenderer>().color = Negra.GetComponent<SpriteRenderer>().color;
		string nombre1 = string.Empty;
		string nombre2 = string.Empty;
		// Part 1 names come from the entry and part 2 names from the partner.
		if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Spanish;
			nombre2 = Negra.GetComponent<Pieza>().Nombre_Spanish;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Catalan;
			nombre2 = Negra.GetComponent<Pieza>().Nombre_Catalan;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_English;
			nombre2 = Negra.GetComponent<Pieza>().Nombre_English;
		}
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<TextMeshPro>().text = nombre1;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<TextMeshPro>().text = nombre2;
		// For this builder the type is always letters, so Texto1's Formato is marked whenever it
		// exists.
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			if (PiezaConTipo.GetComponent<PiezaDoble>().Texto1.GetComponent<Formato>() != null)
			{
				PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>().Letra = true;
			}
		}
		// Part 1's PiezaNegra gets the entry's voice and part 2's gets the partner's voice.
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Piezas[contador].GetComponent<Pieza>().VozActual());
		if (Piezas[contador].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Negra.GetComponent<Pieza>().VozActual());
		if (Negra.GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(Negra.GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<Formato>().ActualizarFormato();
		}
		// One entry per round, as in the other derived two-part builders.
		contador++;
	}

	/// <summary>
	/// Two-part colour round. Part 1 shows entry contador, and part 2 shows the first piece of the
	/// one-element result of GetPiezaColor for that ID. One entry is consumed.
	/// </summary>
	private void CrearPiezasDosPartesColor(GameObject PiezaConTipo)
	{
		(PiezaConTipo.GetComponent<PiezaDoble>().Parte1.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaDoble>().Parte2.GetComponent<BoxCollider2D>()).enabled = true;
		// Random left/right order of the two parts.
		int Orden = UnityEngine.Random.Range(0, 2);
		Vector3 P1 = Vector3.zero;
		Vector3 P2 = Vector3.zero;
		if (Orden == 0)
		{
			P1 = new Vector3(3.7f, -2.7f, 2f);
			P2 = new Vector3(-3.5f, -2.9f, 2f);
		}
		else if (Orden == 1)
		{
			P2 = new Vector3(3.7f, -2.7f, 2f);
			P1 = new Vector3(-3.5f, -2.9f, 2f);
		}
		PiezaConTipo.GetComponent<PiezaDoble>().transform.position = new Vector3(0f, 0f, 1f);
		PiezaConTipo.GetComponent<PiezaDoble>().Parte1.transform.position = P1;
		PiezaConTipo.GetComponent<PiezaDoble>().Parte2.transform.position = P2;
		// Requests one complement and takes index 0.
		GameObject Complemento = DatosJuego.CentroDatos().GetPiezaColor(Piezas[contador].GetComponent<Pieza>().ID, 1)[0];
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte1.GetComponent<SpriteRenderer>().sprite = Piezas[contador].GetComponent<SpriteRenderer>().sprite;
		// Part 2's visuals, names, voice and effect come from the complement.
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte2.GetComponent<SpriteRenderer>().sprite = Complemento.GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte1.GetComponent<SpriteRenderer>().color = Piezas[contador].GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().ImagenParte2.GetComponent<SpriteRenderer>().color = Complemento.GetComponent<SpriteRenderer>().color;
		string nombre1 = string.Empty;
		string nombre2 = string.Empty;
		// Part 1 names come from the entry and part 2 names from the complement.
		if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Spanish;
			nombre2 = Complemento.GetComponent<Pieza>().Nombre_Spanish;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Catalan;
			nombre2 = Complemento.GetComponent<Pieza>().Nombre_Catalan;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_English;
			nombre2 = Complemento.GetComponent<Pieza>().Nombre_English;
		}
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<TextMeshPro>().text = nombre1;
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<TextMeshPro>().text = nombre2;
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			if (PiezaConTipo.GetComponent<PiezaDoble>().Texto1.GetComponent<Formato>() != null)
			{
				PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>().Letra = true;
			}
		}
		// Voices and effects are matched to each part's own source piece.
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Piezas[contador].GetComponent<Pieza>().VozActual());
		if (Piezas[contador].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Complemento.GetComponent<Pieza>().VozActual());
		if (Complemento.GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(Complemento.GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto1.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaDoble>().Texto2.GetComponent<Formato>().ActualizarFormato();
		}
		// One entry per round.
		contador++;
	}

	/// <summary>
	/// Chooses the three-part builder by piece type, with the same split between derived and
	/// consecutive parts as level 2.
	/// </summary>
	private void CrearPiezaTresPartes()
	{
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.COLORES)
		{
			CrearPiezasTresPartesColor(PiezaActual);
		}
		else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.NUMEROS)
		{
			CrearPiezasTresPartesNumeros(PiezaActual);
		}
		else if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			CrearPiezasTresPartesLetras(PiezaActual);
		}
		else
		{
			CrearPiezasTresPartes(PiezaActual);
		}
	}

	/// <summary>
	/// Three-part round built from entries contador, contador + 1 and contador + 2. It advances the
	/// cursor by three, which is why ActualizarMarcador divides by 3 for this case.
	/// </summary>
	private void CrearPiezasTresPartes(GameObject PiezaConTipo)
	{
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte1.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte2.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte3.GetComponent<BoxCollider2D>()).enabled = true;
		// Picks one of three layouts. Each layout shifts the parts one slot onward, so across the
		// three cases every part visits each slot once, but only 3 of the 6 possible orders occur.
		int Orden = UnityEngine.Random.Range(0, 3);
		Vector3 P1 = Vector3.zero;
		Vector3 P2 = Vector3.zero;
		Vector3 P3 = Vector3.zero;
		switch (Orden)
		{
			// Case 0: part 1 lower right, part 2 upper left, part 3 lower left.
			case 0:
				P1 = new Vector3(3.5f, -3f, 2f);
				P2 = new Vector3(-4f, 3f, 2f);
				P3 = new Vector3(-4.5f, -3f, 2f);
				break;
			// Case 1: part 3 lower right, part 1 upper left, part 2 lower left.
			case 1:
				P3 = new Vector3(3.5f, -3f, 2f);
				P1 = new Vector3(-4f, 3f, 2f);
				P2 = new Vector3(-4.5f, -3f, 2f);
				break;
			// Case 2: part 2 lower right, part 3 upper left, part 1 lower left.
			case 2:
				P2 = new Vector3(3.5f, -3f, 2f);
				P3 = new Vector3(-4f, 3f, 2f);
				P1 = new Vector3(-4.5f, -3f, 2f);
				break;
		}
		// The PiezaTriple root is placed at (0, 0, 1), and each part then goes to its slot in
		// world space.
		PiezaConTipo.GetComponent<PiezaTriple>().transform.position = new Vector3(0f, 0f, 1f);
		PiezaConTipo.GetComponent<PiezaTriple>().Parte1.transform.position = P1;
		PiezaConTipo.GetComponent<PiezaTriple>().Parte2.transform.position = P2;
		PiezaConTipo.GetComponent<PiezaTriple>().Parte3.transform.position = P3;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte1.GetComponent<SpriteRenderer>().sprite = Piezas[contador].GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte2.GetComponent<SpriteRenderer>().sprite = Piezas[contador + 1].GetComponent<SpriteRenderer>().sprite;
		// With CantidadSerie 15 and contador stepping 0, 3, ..., 12, the highest index read is 14.
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte3.GetComponent<SpriteRenderer>().sprite = Piezas[contador + 2].GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte1.GetComponent<SpriteRenderer>().color = Piezas[contador].GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte2.GetComponent<SpriteRenderer>().color = Piezas[contador + 1].GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte3.GetComponent<SpriteRenderer>().color = Piezas[contador + 2].GetComponent<SpriteRenderer>().color;
		// Names stay empty for a language other than the three handled.
		string nombre1 = string.Empty;
		string nombre2 = string.Empty;
		string nombre3 = string.Empty;
		if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Spanish;
			nombre2 = Piezas[contador + 1].GetComponent<Pieza>().Nombre_Spanish;
			nombre3 = Piezas[contador + 2].GetComponent<Pieza>().Nombre_Spanish;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Catalan;
			nombre2 = Piezas[contador + 1].GetComponent<Pieza>().Nombre_Catalan;
			nombre3 = Piezas[contador + 2].GetComponent<Pieza>().Nombre_Catalan;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_English;
			nombre2 = Piezas[contador + 1].GetComponent<Pieza>().Nombre_English;
			nombre3 = Piezas[contador + 2].GetComponent<Pieza>().Nombre_English;
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<TextMeshPro>().text = nombre1;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<TextMeshPro>().text = nombre2;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<TextMeshPro>().text = nombre3;
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			if (PiezaConTipo.GetComponent<PiezaTriple>().Texto1.GetComponent<Formato>() != null)
			{
				PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>().Letra = true;
			}
		}
		// Each part gets the voice and effect of its own entry.
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Piezas[contador].GetComponent<Pieza>().VozActual());
		if (Piezas[contador].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Piezas[contador + 1].GetComponent<Pieza>().VozActual());
		if (Piezas[contador + 1].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador + 1].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Piezas[contador + 2].GetComponent<Pieza>().VozActual());
		if (Piezas[contador + 2].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador + 2].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		// Each text is reformatted only where a Formato component exists.
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<Formato>().ActualizarFormato();
		}
		// Three entries consumed, so 15 entries give 5 rounds.
		contador++;
		contador++;
		contador++;
	}

	/// <summary>
	/// Three-part number round built from one entry. Part 1 shows the entry, part 2 the finger
	/// piece and part 3 the quantity piece, both looked up by the entry's ID.
	/// </summary>
	private void CrearPiezasTresPartesNumeros(GameObject PiezaConTipo)
	{
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte1.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte2.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte3.GetComponent<BoxCollider2D>()).enabled = true;
		// Same three cyclic layouts as the other three-part builders.
		int Orden = UnityEngine.Random.Range(0, 3);
		Vector3 P1 = Vector3.zero;
		Vector3 P2 = Vector3.zero;
		Vector3 P3 = Vector3.zero;
		switch (Orden)
		{
			case 0:
				P1 = new Vector3(3.5f, -3f, 2f);
				P2 = new Vector3(-4f, 3f, 2f);
				P3 = new Vector3(-4.5f, -3f, 2f);
				break;
			case 1:
				P3 = new Vector3(3.5f, -3f, 2f);
				P1 = new Vector3(-4f, 3f, 2f);
				P2 = new Vector3(-4.5f, -3f, 2f);
				break;
			case 2:
				P2 = new Vector3(3.5f, -3f, 2f);
				P3 = new Vector3(-4f, 3f, 2f);
				P1 = new Vector3(-4.5f, -3f, 2f);
				break;
		}
		PiezaConTipo.GetComponent<PiezaTriple>().transform.position = new Vector3(0f, 0f, 1f);
		PiezaConTipo.GetComponent<PiezaTriple>().Parte1.transform.position = P1;
		PiezaConTipo.GetComponent<PiezaTriple>().Parte2.transform.position = P2;
		PiezaConTipo.GetComponent<PiezaTriple>().Parte3.transform.position = P3;
		// Two lookups with the same ID supply the derived parts.
		GameObject Cantidad = DatosJuego.CentroDatos().GetPiezaCantidad(Piezas[contador].GetComponent<Pieza>().ID);
		GameObject Dedos = DatosJuego.CentroDatos().GetPiezaCantidadDedos(Piezas[contador].GetComponent<Pieza>().ID);
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte1.GetComponent<SpriteRenderer>().sprite = Piezas[contador].GetComponent<SpriteRenderer>().sprite;
		// Part 2 shows the finger piece (Dedos) and part 3 the quantity piece (Cantidad).
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte2.GetComponent<SpriteRenderer>().sprite = Dedos.GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte3.GetComponent<SpriteRenderer>().sprite = Cantidad.GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte1.GetComponent<SpriteRenderer>().color = Piezas[contador].GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte2.GetComponent<SpriteRenderer>().color = Dedos.GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte3.GetComponent<SpriteRenderer>().color = Cantidad.GetComponent<SpriteRenderer>().color;
		string nombre1 = string.Empty;
		string nombre2 = string.Empty;
		string nombre3 = string.Empty;
		// Names follow the same mapping: entry, then Dedos, then Cantidad.
		if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Spanish;
			nombre2 = Dedos.GetComponent<Pieza>().Nombre_Spanish;
			nombre3 = Cantidad.GetComponent<Pieza>().Nombre_Spanish;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Catalan;
			nombre2 = Dedos.GetComponent<Pieza>().Nombre_Catalan;
			nombre3 = Cantidad.GetComponent<Pieza>().Nombre_Catalan;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_English;
			nombre2 = Dedos.GetComponent<Pieza>().Nombre_English;
			nombre3 = Cantidad.GetComponent<Pieza>().Nombre_English;
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<TextMeshPro>().text = nombre1;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<TextMeshPro>().text = nombre2;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<TextMeshPro>().text = nombre3;
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			if (PiezaConTipo.GetComponent<PiezaTriple>().Texto1.GetComponent<Formato>() != null)
			{
				PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>().Letra = true;
			}
		}
		// Voices and effects follow the same part-to-source mapping as the images.
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Piezas[contador].GetComponent<Pieza>().VozActual());
		if (Piezas[contador].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Dedos.GetComponent<Pieza>().VozActual());
		if (Dedos.GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(Dedos.GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Cantidad.GetComponent<Pieza>().VozActual());
		if (Cantidad.GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().SetFx(Cantidad.GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<Formato>().ActualizarFormato();
		}
		// One entry per round, so CantidadSerie 5 gives 5 rounds.
		contador++;
	}

	/// <summary>
	/// Three-part letter round. Part 1 shows entry contador, and the other two parts come from the
	/// array GetPiezasLetra returns for that entry's ID. The array needs at least two elements.
	/// </summary>
	private void CrearPiezasTresPartesLetras(GameObject PiezaConTipo)
	{
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte1.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte2.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte3.GetComponent<BoxCollider2D>()).enabled = true;
		// Same three cyclic layouts as the other three-part builders.
		int Orden = UnityEngine.Random.Range(0, 3);
		Vector3 P1 = Vector3.zero;
		Vector3 P2 = Vector3.zero;
		Vector3 P3 = Vector3.zero;
		switch (Orden)
		{
			case 0:
				P1 = new Vector3(3.5f, -3f, 2f);
				P2 = new Vector3(-4f, 3f, 2f);
				P3 = new Vector3(-4.5f, -3f, 2f);
				break;
			case 1:
				P3 = new Vector3(3.5f, -3f, 2f);
				P1 = new Vector3(-4f, 3f, 2f);
				P2 = new Vector3(-4.5f, -3f, 2f);
				break;
			case 2:
				P2 = new Vector3(3.5f, -3f, 2f);
				P3 = new Vector3(-4f, 3f, 2f);
				P1 = new Vector3(-4.5f, -3f, 2f);
				break;
		}
		PiezaConTipo.GetComponent<PiezaTriple>().transform.position = new Vector3(0f, 0f, 1f);
		PiezaConTipo.GetComponent<PiezaTriple>().Parte1.transform.position = P1;
		PiezaConTipo.GetComponent<PiezaTriple>().Parte2.transform.position = P2;
		PiezaConTipo.GetComponent<PiezaTriple>().Parte3.transform.position = P3;
		// Index 1 of the result fills part 2 and index 0 fills part 3.
		GameObject[] Negras = DatosJuego.CentroDatos().GetPiezasLetra(Piezas[contador].GetComponent<Pieza>().ID);
		GameObject Negra1 = Negras[0];
		GameObject Negra2 = Negras[1];
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte1.GetComponent<SpriteRenderer>().sprite = Piezas[contador].GetComponent<SpriteRenderer>().sprite;
		// Images, colours, names, voices and effects all keep this crossed mapping, with Negra2 on
		// part 2 and Negra1 on part 3.
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte2.GetComponent<SpriteRenderer>().sprite = Negra2.GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte3.GetComponent<SpriteRenderer>().sprite = Negra1.GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte1.GetComponent<SpriteRenderer>().color = Piezas[contador].GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte2.GetComponent<SpriteRenderer>().color = Negra2.GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte3.GetComponent<SpriteRenderer>().color = Negra1.GetComponent<SpriteRenderer>().color;
		string nombre1 = string.Empty;
		string nombre2 = string.Empty;
		string nombre3 = string.Empty;
		if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Spanish;
			nombre2 = Negra2.GetComponent<Pieza>().Nombre_Spanish;
			nombre3 = Negra1.GetComponent<Pieza>().Nombre_Spanish;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Catalan;
			nombre2 = Negra2.GetComponent<Pieza>().Nombre_Catalan;
			nombre3 = Negra1.GetComponent<Pieza>().Nombre_Catalan;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_English;
			nombre2 = Negra2.GetComponent<Pieza>().Nombre_English;
			nombre3 = Negra1.GetComponent<Pieza>().Nombre_English;
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<TextMeshPro>().text = nombre1;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<TextMeshPro>().text = nombre2;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<TextMeshPro>().text = nombre3;
		// For this builder the type is always letters, so Texto1's Formato is marked whenever it
		// exists.
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			if (PiezaConTipo.GetComponent<PiezaTriple>().Texto1.GetComponent<Formato>() != null)
			{
				PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>().Letra = true;
			}
		}
		// Each part's voice and effect come from the same piece as its image.
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Piezas[contador].GetComponent<Pieza>().VozActual());
		if (Piezas[contador].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Negra2.GetComponent<Pieza>().VozActual());
		if (Negra2.GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(Negra2.GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Negra1.GetComponent<Pieza>().VozActual());
		if (Negra1.GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().SetFx(Negra1.GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<Formato>().ActualizarFormato();
		}
		// One entry per round.
		contador++;
	}

	/// <summary>
	/// Three-part colour round. Part 1 shows entry contador, and parts 2 and 3 show the two
	/// complements GetPiezaColor returns for that ID.
	/// </summary>
	private void CrearPiezasTresPartesColor(GameObject PiezaConTipo)
	{
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte1.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte2.GetComponent<BoxCollider2D>()).enabled = true;
		(PiezaConTipo.GetComponent<PiezaTriple>().Parte3.GetComponent<BoxCollider2D>()).enabled = true;
		// Same three cyclic layouts as the other three-part builders.
		int Orden = UnityEngine.Random.Range(0, 3);
		Vector3 P1 = Vector3.zero;
		Vector3 P2 = Vector3.zero;
		Vector3 P3 = Vector3.zero;
		switch (Orden)
		{
			case 0:
				P1 = new Vector3(3.5f, -3f, 2f);
				P2 = new Vector3(-4f, 3f, 2f);
				P3 = new Vector3(-4.5f, -3f, 2f);
				break;
			case 1:
				P3 = new Vector3(3.5f, -3f, 2f);
				P1 = new Vector3(-4f, 3f, 2f);
				P2 = new Vector3(-4.5f, -3f, 2f);
				break;
			case 2:
				P2 = new Vector3(3.5f, -3f, 2f);
				P3 = new Vector3(-4f, 3f, 2f);
				P1 = new Vector3(-4.5f, -3f, 2f);
				break;
		}
		PiezaConTipo.GetComponent<PiezaTriple>().transform.position = new Vector3(0f, 0f, 1f);
		PiezaConTipo.GetComponent<PiezaTriple>().Parte1.transform.position = P1;
		PiezaConTipo.GetComponent<PiezaTriple>().Parte2.transform.position = P2;
		PiezaConTipo.GetComponent<PiezaTriple>().Parte3.transform.position = P3;
		// Asks for two complements and uses index 0 for part 2 and index 1 for part 3.
		GameObject[] Complementos = DatosJuego.CentroDatos().GetPiezaColor(Piezas[contador].GetComponent<Pieza>().ID, 2);
		GameObject Complemento1 = Complementos[0];
		GameObject Complemento2 = Complementos[1];
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte1.GetComponent<SpriteRenderer>().sprite = Piezas[contador].GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte2.GetComponent<SpriteRenderer>().sprite = Complemento1.GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte3.GetComponent<SpriteRenderer>().sprite = Complemento2.GetComponent<SpriteRenderer>().sprite;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte1.GetComponent<SpriteRenderer>().color = Piezas[contador].GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte2.GetComponent<SpriteRenderer>().color = Complemento1.GetComponent<SpriteRenderer>().color;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().ImagenParte3.GetComponent<SpriteRenderer>().color = Complemento2.GetComponent<SpriteRenderer>().color;
		// Names come from the entry, then complement 1, then complement 2.
		string nombre1 = string.Empty;
		string nombre2 = string.Empty;
		string nombre3 = string.Empty;
		if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Spanish;
			nombre2 = Complemento1.GetComponent<Pieza>().Nombre_Spanish;
			nombre3 = Complemento2.GetComponent<Pieza>().Nombre_Spanish;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_Catalan;
			nombre2 = Complemento1.GetComponent<Pieza>().Nombre_Catalan;
			nombre3 = Complemento2.GetComponent<Pieza>().Nombre_Catalan;
		}
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
		{
			nombre1 = Piezas[contador].GetComponent<Pieza>().Nombre_English;
			nombre2 = Complemento1.GetComponent<Pieza>().Nombre_English;
			nombre3 = Complemento2.GetComponent<Pieza>().Nombre_English;
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<TextMeshPro>().text = nombre1;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<TextMeshPro>().text = nombre2;
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<TextMeshPro>().text = nombre3;
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
		{
			if (PiezaConTipo.GetComponent<PiezaTriple>().Texto1.GetComponent<Formato>() != null)
			{
				PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>().Letra = true;
			}
		}
		// Voices and effects follow the same part-to-source mapping as the images.
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Piezas[contador].GetComponent<Pieza>().VozActual());
		if (Piezas[contador].GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(Piezas[contador].GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte1.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Complemento1.GetComponent<Pieza>().VozActual());
		if (Complemento1.GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(Complemento1.GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte2.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().PiezaNegra.GetComponent<PiezaSombra>().SetVoz(Complemento2.GetComponent<Pieza>().VozActual());
		if (Complemento2.GetComponent<Pieza>().FX != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().SetFx(Complemento2.GetComponent<Pieza>().FX);
		}
		else
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Parte3.GetComponentInChildren<PiezaPuzzle>().SetFx(null);
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto1.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto2.GetComponent<Formato>().ActualizarFormato();
		}
		if (PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<Formato>() != null)
		{
			PiezaConTipo.GetComponentInChildren<PiezaTriple>().Texto3.GetComponent<Formato>().ActualizarFormato();
		}
		// One entry per round.
		contador++;
	}

	/// <summary>
	/// Shows the name labels of the current piece. Single-part levels 1, 4 and 5 read
	/// PiezaSimple.texto1, and levels 2 and 3 show every text of their PiezaDoble or PiezaTriple.
	/// Other levels change nothing.
	/// </summary>
	public void ActivarNombres()
	{
		if (Nivel == 1)
		{
			// The single-part prefab must carry a PiezaSimple component on its root.
			PiezaActual.GetComponent<PiezaSimple>().texto1.SetActive(true);
		}
		else if (Nivel == 2)
		{
			PiezaActual.GetComponent<PiezaDoble>().Texto1.SetActive(true);
			PiezaActual.GetComponent<PiezaDoble>().Texto2.SetActive(true);
		}
		else if (Nivel == 3)
		{
			PiezaActual.GetComponent<PiezaTriple>().Texto1.SetActive(true);
			PiezaActual.GetComponent<PiezaTriple>().Texto2.SetActive(true);
			PiezaActual.GetComponent<PiezaTriple>().Texto3.SetActive(true);
		}
		else if (Nivel == 4)
		{
			PiezaActual.GetComponent<PiezaSimple>().texto1.SetActive(true);
		}
		else if (Nivel == 5)
		{
			PiezaActual.GetComponent<PiezaSimple>().texto1.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the same labels that ActivarNombres shows. Here the final else also covers level 5 and
	/// any level without a branch, and it requires a PiezaSimple component.
	/// </summary>
	public void DesactivarNombres()
	{
		if (Nivel == 1)
		{
			PiezaActual.GetComponent<PiezaSimple>().texto1.SetActive(false);
		}
		else if (Nivel == 2)
		{
			PiezaActual.GetComponent<PiezaDoble>().Texto1.SetActive(false);
			PiezaActual.GetComponent<PiezaDoble>().Texto2.SetActive(false);
		}
		else if (Nivel == 3)
		{
			PiezaActual.GetComponent<PiezaTriple>().Texto1.SetActive(false);
			PiezaActual.GetComponent<PiezaTriple>().Texto2.SetActive(false);
			PiezaActual.GetComponent<PiezaTriple>().Texto3.SetActive(false);
		}
		else if (Nivel == 4)
		{
			PiezaActual.GetComponent<PiezaSimple>().texto1.SetActive(false);
		}
		else
		{
			PiezaActual.GetComponent<PiezaSimple>().texto1.SetActive(false);
		}
	}

	/// <summary>
	/// Registers one placement on the given shadow object. It plays that object's clip when an
	/// AudioSource with a clip exists, then raises the round score.
	/// </summary>
	public void ColocarPieza(GameObject PiezaNegra)
	{
		if (PiezaNegra.GetComponent<AudioSource>() != null && PiezaNegra.GetComponent<AudioSource>().clip != null)
		{
			PiezaNegra.GetComponent<AudioSource>().Play();
		}
		// Each placement counts 1 on levels 1 to 3.
		PiezasColocadas++;
		// Level 4 adds 3 more, so one placement counts 4, and level 5 adds 4 more, so one
		// placement counts 5.
		if (Nivel == 4)
		{
			PiezasColocadas += 3;
		}
		else if (Nivel == 5)
		{
			PiezasColocadas += 4;
		}
	}

	/// <summary>
	/// Returns the round score that ColocarPieza builds up and CrearSiguiente resets.
	/// </summary>
	public int ObtenerPiezasColocadas()
	{
		return PiezasColocadas;
	}

	/// <summary>
	/// Maps each drawn index to its prefab. This relies on posiciones and Piezas having the same
	/// length, CantidadSerie.
	/// </summary>
	private void CrearListaPiezas()
	{
		for (int i = 0; i < Piezas.Length; i++)
		{
			Piezas[i] = PiezasPosibles[posiciones[i]];
		}
	}

	/// <summary>
	/// Redraws values until every slot differs from all others. The loop only ends once a free
	/// value is drawn, so PiezasPosibles must hold at least as many entries as the array. Example:
	/// {2, 2, 5}. At i = 1 the value 2 matches slot 0, a redraw gives 5, which matches slot 2, and
	/// another redraw gives 0. At i = 2 the value 5 is unique, so the result is {2, 0, 5}.
	/// </summary>
	private void EliminarRepetidos(int[] vec)
	{
		// Slot 0 is never redrawn. Later slots move away from it instead.
		for (int i = 1; i < vec.Length; i++)
		{
			bool repetido = false;
			do
			{
				repetido = false;
				// Compares against every other slot, including ones not yet visited, so a visited
				// slot cannot later collide with a slot that changes after it.
				for (int j = 0; j < vec.Length; j++)
				{
					if (i != j && vec[i] == vec[j])
					{
						repetido = true;
					}
				}
				if (repetido)
				{
					// The new value is checked again on the next pass of the do loop.
					vec[i] = UnityEngine.Random.Range(0, PiezasPosibles.Length);
				}
				else
				{
					repetido = false;
				}
			} while (repetido);
		}
	}

	/// <summary>
	/// Writes the score as rounds done over total rounds. Derived-part types and single-part levels
	/// count entries directly, and generic multi-part levels divide by parts per round.
	/// </summary>
	public void ActualizarMarcador()
	{
		int actual = 0;
		int final = 0;
		if (Nivel == 1 || Nivel == 5 || Nivel == 4)
		{
			// Single-part levels use one entry per round, so contador already counts rounds.
			actual = contador;
			final = CantidadSerie;
		}
		else if (Nivel == 2)
		{
			if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.COLORES
				|| DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.NUMEROS
				|| DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
			{
				actual = contador;
				final = CantidadSerie;
			}
			else
			{
				// Generic two-part rounds use two entries. For example, contador 6 of 16 shows
				// 3/8.
				actual = contador / 2;
				final = CantidadSerie / 2;
			}
		}
		else if (Nivel == 3)
		{
			if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.COLORES
				|| DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.NUMEROS
				|| DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.LETRAS)
			{
				actual = contador;
				final = CantidadSerie;
			}
			else
			{
				// Generic three-part rounds use three entries. For example, contador 9 of 15 shows
				// 3/5.
				actual = contador / 3;
				final = CantidadSerie / 3;
			}
		}
		// Needs a TextMeshProUGUI component on Marcador.
		Marcador.GetComponent<TextMeshProUGUI>().text = actual.ToString() + "/" + final.ToString();
		// When every round is done, the Ajustes panel is hidden.
		if (actual == final)
		{
			Ajustes.SetActive(false);
		}
	}

	/// <summary>
	/// Ends the level. It hides both sliders and the HUD, stores progress, removes the piece,
	/// animates the banner with an optional sound, then schedules the next screen.
	/// </summary>
	public void NivelSuperado()
	{
		DeslizadorEscala.SetActive(false);
		DeslizadorGiro.SetActive(false);
		// Progress is reported with the level number just completed.
		DatosJuego.CentroDatos().ActualizarProgreso(Nivel);
		Ajustes.SetActive(false);
		ABC.SetActive(false);
		Marcador.SetActive(false);
		// The short delay lets the last frame finish before the shared piece object goes away.
		Destroy(PiezaActual.gameObject, 0.3f);
		MostrarLetrasLevelSuperado();
		// The completion sound plays only when the stored Volumen equals 1.
		if (DatosJuego.CentroDatos().Volumen == 1)
		{
			// Loads the clip from Resources at this path. The 'as' cast gives null if the asset is
			// missing or is not an AudioClip.
			LetrasNivelSuperado.GetComponent<AudioSource>().clip = Resources.Load("FX/Superado") as AudioClip;
			LetrasNivelSuperado.GetComponent<AudioSource>().volume = 0.3f;
			LetrasNivelSuperado.GetComponent<AudioSource>().Play();
		}
		// After 3.5 seconds, level 5 returns to the Portada scene and every other level slides in
		// the level menu. Invoke finds these methods by name, so renaming them breaks the call.
		if (Nivel == 5)
		{
			Invoke("IrPortada", 3.5f);
		}
		else
		{
			Invoke("MostrarNiveles", 3.5f);
		}
	}

	/// <summary>
	/// Leaves the level from the pause path. It hides the HUD and destroys the piece after 0.1
	/// seconds, and it does not move the level menu itself.
	/// </summary>
	public void MostrarNivelesDesdePausa()
	{
		Ajustes.SetActive(false);
		ABC.SetActive(false);
		Marcador.SetActive(false);
		Destroy(PiezaActual.gameObject, 0.1f);
	}

	/// <summary>
	/// Target of the delayed Invoke for level 5. The Portada scene must be in the build settings
	/// for LoadScene to find it.
	/// </summary>
	private void IrPortada()
	{
		SceneManager.LoadScene("Portada");
	}

	/// <summary>
	/// Target of the delayed Invoke for levels 1 to 4. It slides the menu to (0, 0, 1) over 0.5
	/// seconds and activates its contents.
	/// </summary>
	private void MostrarNiveles()
	{
		iTween.MoveTo(Niveles, new Vector3(0, 0, 1), 0.5f);
		Niveles.GetComponent<Niveles>().ActivarTodo();
	}

	/// <summary>
	/// Slides the completion banner to (0, 0, 1) over 0.6 seconds and runs its letter animation
	/// toward that same point after reformatting.
	/// </summary>
	private void MostrarLetrasLevelSuperado()
	{
		Vector3 Pos = new Vector3(0, 0, 1);
		iTween.MoveTo(LetrasNivelSuperado, Pos, 0.6f);
		LetrasNivelSuperado.GetComponent<Formato>().ActualizarFormato();
		LetrasNivelSuperado.GetComponent<Formato>().AnimarLetras(Pos);
	}

	/// <summary>
	/// Shows the given name on the Nombre label. It slides the label to (0, -4.27, 1) over 0.6
	/// seconds, sets and reformats the text, then animates the letters toward that position.
	/// </summary>
	public void PonerNombreActual(string nombreActual, GameObject obj)
	{
		Vector3 Pos = new Vector3(0f, -4.27f, 1f);
		iTween.MoveTo(Nombre, Pos, 0.6f);
		Nombre.GetComponent<TextMeshPro>().text = nombreActual;
		Nombre.GetComponent<Formato>().ActualizarFormato();
		Nombre.GetComponent<Formato>().AnimarLetras(Pos);
	}

	/// <summary>
	/// Returns the shared piece instance, which stays the same object for every round until the
	/// level ends.
	/// </summary>
	public GameObject GetPiezaActual()
	{
		return PiezaActual;
	}

	/// <summary>
	/// Returns the level read in Awake.
	/// </summary>
	public int GetNivel()
	{
		return Nivel;
	}
}
