using UnityEngine;

/// <summary>
/// Follows the pointer while it is held and checks whether the dragged piece has reached its
/// silhouette. Level 1 has one target; level 2 has a right and a wrong silhouette.
/// </summary>
public class PiezaLogicaAleatoria : MonoBehaviour {

	public GameObject piezaLogica;
	GameObject Pieza;
	GameObject PiezaNegra, PiezaNegraError;
	string ID;
	GameObject InterroganteAcierto;
	GameObject InterroganteFallo;
	float Precision = 0.5f;
	/// <summary>
	/// Starts locked, so nothing moves until OnTouchDown, and is locked again on a drop or when the
	/// pointer is released.
	/// </summary>
	bool locked = true;

	void Start () {
		Pieza = this.gameObject;
	}

	void OnTouchDown () {
		locked = false;
		// Plays only when the stored volume is exactly 1, and then at 0.3.
		if(GetComponent<AudioSource>().clip != null && DatosJuego.CentroDatos().Volumen == 1){
			GetComponent<AudioSource>().volume = 0.3f;
			GetComponent<AudioSource>().Play ();
		}
	}

	void FixedUpdate () { 
		if (!locked) { //Si el jugador ha puesto el dedo encima
			if (Input.touchCount > 0 || Input.GetMouseButton(0)) {
				float px, py;
				//------------NIVEL1-------------
				if (PiezaNegra == null) {
					// With no target, 100,100 keeps the hit square away from the pointer, so the
					// piece just follows it.
					px = 100;
					py = 100;
				} else {
					px = PiezaNegra.transform.position.x;
					py = PiezaNegra.transform.position.y;
				}
				float fieldX = Camera.main.ScreenToWorldPoint (Input.mousePosition).x;
				float fieldY = Camera.main.ScreenToWorldPoint (Input.mousePosition).y;
				// z is set to 1 so the dragged piece stays at a fixed depth instead of taking the
				// camera's depth.
				Vector3 pos = new Vector3 (Camera.main.ScreenToWorldPoint (Input.mousePosition).x, Camera.main.ScreenToWorldPoint (Input.mousePosition).y, 1);

				if(Camera.main.GetComponent<CrearLogicas>().Nivel == 1){
					// The hit area is a square of side 2 × Precision, 1 unit, centred on the
					// target.
					if (fieldX > px-Precision && fieldX < px+Precision && fieldY > py-Precision && fieldY < py+Precision) { //Si el jugador esta situado dentro del cuadrado de la pieza negra
						if(Camera.main.GetComponent<CrearLogicas>().ComprobarPiezaAdecuada()){ //Y además, es la pieza adecuada dentro de la lista,
							piezaLogica.GetComponent<PiezaLogica>().Interrogante.SetActive(false);
							// z 3.5 sets the placed piece apart in depth from the drag depth of 1.
							Pieza.transform.position = new Vector3 (px, py, 3.5f);
							// Turning off the collider and locking means a placed piece cannot be
							// picked up again.
							Pieza.GetComponent<BoxCollider2D>().enabled = false;
							locked = true;
							DatosJuego.CentroDatos().PonerCheck(Pieza);

							Camera.main.GetComponent<CrearLogicas>().ActualizarMarcador();
							Camera.main.GetComponent<CrearLogicas>().Siguiente(gameObject); //pasa a la siguiente pieza
						}else{ //Si es la pieza adecuada pero no de la lista, manda error
							DatosJuego.CentroDatos().PonerCancel(new Vector3(px, py, 3.5f));
							// Inside the target square with a wrong piece, a cross is shown at the
							// target and the next clone replaces this one.
							Camera.main.GetComponent<CrearLogicas>().CambiarPieza();
						}
					} else { //Si el jugador no ha pulsado sobre ninguna pieza, se desplaza su dedo
						Pieza.transform.position = pos;	
					}
					//------------FIN NIVEL1-------------

					//------------NIVEL2-------------
				}else if(Camera.main.GetComponent<CrearLogicas>().Nivel == 2){
					float px2, py2;
					if (PiezaNegraError == null) {
						px2 = 100;
						py2 = 100;
					} else {
						px2 = PiezaNegraError.transform.position.x;
						py2 = PiezaNegraError.transform.position.y;
					}
					// Uses the level-1 position px, py for the correct silhouette; px2, py2 is
					// used only for the wrong one below.
					if (fieldX > px-Precision && fieldX < px+Precision && fieldY > py-Precision && fieldY < py+Precision) { //Si el jugador esta situado dentro del cuadrado de la pieza negra
						if(Camera.main.GetComponent<AudioSource>() != null){ //Reproduciendo sonido
							Camera.main.GetComponent<AudioSource>().volume = DatosJuego.CentroDatos().Volumen;
							// Plays this piece's name through the camera's AudioSource at the
							// stored volume.
							Camera.main.GetComponent<AudioSource>().clip = GetComponent<Pieza>().VozActual();
							Camera.main.GetComponent<AudioSource>().Play();
						}

						InterroganteAcierto.SetActive(false);
						Pieza.transform.position = new Vector3 (px, py, 3.5f);
						Pieza.GetComponent<BoxCollider2D>().enabled = false;
						locked = true;

						DatosJuego.CentroDatos().PonerCheckSinSonido(Pieza);
						Camera.main.GetComponent<CrearLogicas>().ActualizarMarcador();
						// Level 2 moves on through PiezaLogicaDoble's count of hits rather than
						// through Siguiente.
						Camera.main.GetComponent<CrearLogicas>().PiezaActual.GetComponent<PiezaLogicaDoble>().AgregarAcierto();
					}else if(fieldX > px2-Precision && fieldX < px2+Precision && fieldY > py2-Precision && fieldY < py2+Precision){//Si el jugador se sitúa sobre la pieza que no era, manda error
						Pieza.transform.position = new Vector3 (px2, py2, 1.5f);
						InterroganteFallo.SetActive(false);
						DatosJuego.CentroDatos().PonerCancel(gameObject);
						GetComponent<BoxCollider2D>().enabled = false;
						locked = true;
						// Waits 1.5 seconds so the error stays visible before this clone is
						// destroyed and a new one is started.
						Invoke("Reiniciar", 1.5f);
					} else { //Si el jugador no ha pulsado sobre ninguna pieza, se desplaza su dedo
						Pieza.transform.position = pos;	
					}
					//------------FIN NIVEL2-------------
				}
			} else {//Si levanta el dedo, cancela el movimiento
				locked = true;
			}
		}
	}

	void Reiniciar () {
		Destroy (gameObject);
		Camera.main.GetComponent<CrearLogicas>().IniciarNuevo();	
	}

	//La establece a la pieza aleatoria correspondiente
	public void EstablecerObjetivo(GameObject obj){
		// The first branch stores obj as the correct silhouette; any other ID makes it the wrong
		// one.
		if (ID == obj.GetComponentInChildren<Pieza>().ID) { //SI COLOCA EN LA FORMA CORRECTA
			PiezaNegra = obj; //Actualiza la pieza negra con la pieza adecuada
			InterroganteAcierto = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble>().Interrogante1;
			InterroganteFallo = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble>().Interrogante1;
		} else { 
			PiezaNegraError = obj;
			InterroganteAcierto = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble>().Interrogante1;
			InterroganteFallo = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble>().Interrogante1;
		}
	}

	public void ObtenerObjetivo () {
		if (Camera.main.GetComponent<CrearLogicas>().Nivel == 1) {
			PiezaNegra = Camera.main.GetComponent<CrearLogicas> ().ObtenerPiezaObjetivo (); 
		} else if (Camera.main.GetComponent<CrearLogicas>().Nivel == 2) {
			//Una vez instanciada busca la sombra según su ID y la pone ahí
			if (ID == Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble> ().Pieza3.GetComponentInChildren<Pieza>().ID) {
				PiezaNegra = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble> ().Pieza3; 
				PiezaNegraError = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble> ().Pieza4;
				InterroganteAcierto = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble>().Interrogante1;
				InterroganteFallo = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble>().Interrogante2;
			} else if (ID == Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble> ().Pieza4.GetComponentInChildren<Pieza>().ID) {
				PiezaNegra = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble> ().Pieza4;
				PiezaNegraError = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble> ().Pieza3;	
				InterroganteAcierto = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble>().Interrogante2;
				InterroganteFallo = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaDoble>().Interrogante1;
			}
		}
	}

	/// <summary>
	/// Must be called before ObtenerObjetivo or EstablecerObjetivo, since both compare against ID.
	/// </summary>
	public void PonerID (string cad) {
		ID = cad;	
	}
}
