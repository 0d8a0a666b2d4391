using UnityEngine;
using System;

/// <summary>
/// Runs one level-1 series: picks CantidadSerie distinct pieces, hides one slot of _Piezas as the
/// target each round, and cycles the draggable clone through _Piezas until the right one is placed.
/// </summary>
public class PiezaLogica : MonoBehaviour {

	public GameObject[] _Piezas;
	public GameObject Aleatorio;
	public GameObject Interrogante;
	public GameObject Flecha; 
	TipoPiezas Tipo;
	GameObject PiezaObjetivo;
	GameObject[] PiezasPosibles;
	GameObject[] Piezas;
	int[] posiciones;
	Vector3 posInicialAlea;
	int contadorPiezaAleatoria;

	void Awake () {
		contadorPiezaAleatoria = 0;
		posInicialAlea = new Vector3 (-1 , -2.8f, 1);
	}

	void Start () {
		//Inicia las variables necesarias para ejecutar la lógica
		PiezasPosibles = DatosJuego.CentroDatos ().EstablecerPiezasPosibles (PiezasPosibles); 

		// One index per round. CantidadSerie must not exceed PiezasPosibles.Length, or
		// EliminarRepetidos can never find enough distinct values and loops forever.
		posiciones = new int[Camera.main.GetComponent<CrearLogicas> ().CantidadSerie];
		for (int i = 0; i < Camera.main.GetComponent<CrearLogicas> ().CantidadSerie; i ++) {
			posiciones [i] = UnityEngine.Random.Range(0, PiezasPosibles.Length);
		}
		EliminarRepetidos (posiciones); //Si se repiten números en la lista, genera nuevos valores
		Piezas = new GameObject[Camera.main.GetComponent<CrearLogicas> ().CantidadSerie];

		CrearListaPiezas (); 
		// Cleared only after CrearListaPiezas has copied the chosen pieces into Piezas;
		// EliminarRepetidos also reads its length, so this must stay after both.
		PiezasPosibles = null; //Con esto liberamos memoria
		Resources.UnloadUnusedAssets (); //Con esto liberamos memoria
		IniciarLogica ();
	}
	
	public string GetNombrePiezaActual () {
		// contador is incremented at the end of IniciarLogica, so the current piece sits at
		// contador - 1.
		return Piezas [Camera.main.GetComponent<CrearLogicas> ().contador - 1].GetComponent<Pieza> ().NombreActual ();	
	}
	public AudioClip GetVozPiezaActual () {
		return Piezas [Camera.main.GetComponent<CrearLogicas> ().contador - 1].GetComponent<Pieza> ().VozActual ();	
	}

	//Inicia la lógica del primer nivel
	public void IniciarLogica () {

		//Desactiva las piezas, sube la lista de sprites y activa las piezas
		foreach (GameObject obj in _Piezas) {
			obj.SetActive (false);
		}
		foreach (GameObject obj in _Piezas) {
			obj.SetActive (true);
			if(obj.GetComponentInChildren<AudioSource>() != null){
				obj.GetComponentInChildren<AudioSource>().Stop();
			}
		}

		//Pone sonido y muestra los sprites a todas las pieza
		foreach (GameObject obj in _Piezas) {
			obj.GetComponentInChildren<SpriteRenderer> ().enabled = true;
			// Every slot gets the same sprite and sound from Piezas[contador]; the hidden slot is
			// what marks the target.
			obj.GetComponentInChildren<SpriteRenderer> ().sprite = Piezas[Camera.main.GetComponent<CrearLogicas> ().contador].GetComponent<SpriteRenderer>().sprite;
			obj.GetComponentInChildren<AudioSource>().clip = Piezas[Camera.main.GetComponent<CrearLogicas> ().contador].GetComponent<Pieza>().FX;
		}

		//Escoje una de las piezas del reparto y esconde su sprite para que el jugador sepa cual tiene que emparejar
		int posicion = UnityEngine.Random.Range(0, _Piezas.Length);
		PiezaObjetivo = _Piezas[posicion];
		Interrogante.transform.position = PiezaObjetivo.transform.position;
		Interrogante.SetActive (false);
		PiezaObjetivo.GetComponentInChildren<SpriteRenderer> ().enabled = false;

		// Must run after PiezaObjetivo is hidden, because the new clone's ObtenerObjetivo looks up
		// the slot whose sprite is disabled.
		CambiarPieza (); //Pone al azar la pieza distinta
		// Incremented only after CambiarPieza, so the clone reads the round that is being set up.
		Camera.main.GetComponent<CrearLogicas> ().contador++;

		ActualizarFlecha ();

		Camera.main.GetComponent<CrearLogicas> ().PonerNombreActualNivel1 ();
		Camera.main.GetComponent<CrearLogicas> ().PonerVozActualNivel1 ();
	}
	
	//Si quedan piezas, inicia el siguiente ciclo del nivel, si no, llama a NivelSuperado
	public void Siguiente (GameObject al) {
		if (Camera.main.GetComponent<CrearLogicas> ().QuedanPiezas ()) {
			// After the fifth round the series continues in Level1Parte2 instead of another
			// IniciarLogica.
			if(Camera.main.GetComponent<CrearLogicas> ().contador == 5){
				Camera.main.GetComponent<CrearLogicas> ().Level1Parte2();
				Destroy(al, 1);
			}else{
				// The two-second delay leaves the placed piece and its check visible before the
				// board resets.
				Invoke ("IniciarLogica", 2);	
			}
		} else {
			Destroy(al, 1);
			Camera.main.GetComponent<CrearLogicas> ().NivelSuperado ();
		}
	}

	//Esta función permite al jugador alternar entre las piezas
	public void CambiarPieza() {
		contadorPiezaAleatoria ++;
		// Wraps the index, so with three slots it goes 1, 2, 0, 1 and so on.
		if (contadorPiezaAleatoria == this._Piezas.Length) {
			contadorPiezaAleatoria = 0;
		}

		Destroy (Aleatorio.gameObject); //Destruye el clon anterior
		// The clone copies the slot's current state, including a disabled sprite, so the sprite
		// and collider are turned back on here.
		Aleatorio = Instantiate(this._Piezas[contadorPiezaAleatoria],posInicialAlea,Quaternion.identity); //Instancia el siguiente clon
		Aleatorio.transform.parent = this.transform;
		Aleatorio.GetComponentInChildren<SpriteRenderer>().enabled = true;
		Aleatorio.GetComponentInChildren<BoxCollider2D> ().enabled = true;
		Aleatorio.GetComponentInChildren<AudioSource>().Stop ();

		Aleatorio.GetComponentInChildren<PiezaLogicaAleatoria> ().ObtenerObjetivo ();
	}

	void CrearListaPiezas () {
		for (int i = 0; i < Piezas.Length; i ++) {
			Piezas[i] = PiezasPosibles[posiciones[i]];
		}
	}

	/// <summary>
	/// For every index from 1 on, rerolls until it differs from all other entries. Index 0 is only
	/// compared against the others, never rerolled.
	/// </summary>
	void EliminarRepetidos (int[] vec) {
		for (int i = 1; i < vec.Length; i++) {
			bool repe = false;
			do {
				repe = false;
				for (int j = 0; j < vec.Length; j++) {
					if (i != j) {
						if (vec[i] == vec [j]) {
							repe = true;
						}
					}
				}
				if (repe) {
					vec[i] = UnityEngine.Random.Range(0, PiezasPosibles.Length);
				} else {
					repe = false;
				}
			} while (repe);
		}
	}

	public bool ComprobarPiezaAdecuada () {
		// A match is recognised either by equal local scale with the target or by the chosen slot
		// being the hidden one.
		if (_Piezas [contadorPiezaAleatoria].transform.localScale == PiezaObjetivo.transform.localScale) {
			return true; 
		} else if(_Piezas [contadorPiezaAleatoria].GetComponentInChildren<SpriteRenderer>().enabled == false){
			return true;
		}
		return false;
	}

	public GameObject ObtenerPiezaObjetivo () {
		GameObject obj = null;
		foreach (GameObject objeto in _Piezas) {
			// If more than one slot is hidden, the last one in _Piezas is returned; if none, null
			// is returned.
			if (objeto.GetComponentInChildren<SpriteRenderer>().enabled == false) {
				obj = objeto;
			}
		}
		return obj;
	}

	public void ActualizarFlecha () {
		if (Flecha != null) {
			// Places the arrow 2.7 units below the target slot.
			Flecha.transform.position = new Vector3 (PiezaObjetivo.transform.position.x, PiezaObjetivo.transform.position.y - 2.7f, 1);
		}
	}

}
