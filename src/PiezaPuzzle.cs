/*
 * Drives one draggable puzzle piece that must be dropped onto its dark outline, PiezaNegra. A
 * touch unlocks the piece, and FixedUpdate makes it follow the pointer, snapping it once the
 * pointer is within 0.5 units of the outline on both axes. On level 4 the tilt must also be under
 * 15 degrees, and on level 5 the scale must be near 0.5; ActualizarGiro and ActualizarEscala
 * recheck these when called. Each snap reports to CrearPuzzle, and once the placed count reaches
 * the level, the next puzzle is requested two seconds later.
 */
using UnityEngine;
using System.Collections;

public class PiezaPuzzle : MonoBehaviour {
	
	public GameObject 	Pieza;
	public GameObject 	PiezaNegra;
	
	/// <summary>
	/// locked starts true, so the piece ignores the pointer until OnTouchDown. Precision is the
	/// half-width of the square around the outline that counts as on target.
	/// </summary>
	private bool 		locked = true;
	private float		Precision = 0.5f;

	/// <summary>
	/// scaleOriginal is the scale a placed piece is reset to. Start sets it to 0.5, so the accepted
	/// scale window is 0.45 to 0.6.
	/// </summary>
	private float		scaleOriginal;
	private float 		scaleFactor = 0.003f;
	private float		minScale=0.15f;
	private float		maxScale=1.2f;
	private float		eul;

	public GameObject 	Nombre;
	/// <summary>
	/// final_lock is set on every snap and cleared only by CrearSiguiente. ActualizarGiro and
	/// ActualizarEscala check it, so a placed piece is not counted twice.
	/// </summary>
	private bool		final_lock;

	void Start()  
	{
		//Guardamos la escala info
		scaleOriginal=0.5f;
	}
	
	private void OnTouchDown()
	{
		locked = false;

		// The sound plays only when SetFx supplied a clip and the volume setting is exactly 1.
		if (GetComponent<AudioSource> ().clip != null) {
			if (DatosJuego.CentroDatos ().Volumen == 1f) {
				GetComponent<AudioSource> ().volume = 0.3f;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void ActualizarGiro() {
		float piezaX = PiezaNegra.transform.position.x;
		float piezaY = PiezaNegra.transform.position.y;
		float x = Pieza.transform.position.x;
		float y = Pieza.transform.position.y;
		// Unlike FixedUpdate, this test uses the piece's own position, not the pointer's.
		if (x > piezaX - Precision && x < piezaX + Precision) {
			if (y > piezaY - Precision && y < piezaY + Precision) {
				// eulerAngles.z is always in the range [0, 360), so this accepts a tilt of less
				// than 15 degrees either way.
				if((Pieza.transform.localRotation.eulerAngles.z<15 && Pieza.transform.localRotation.eulerAngles.z>=0) ||
				   (Pieza.transform.localRotation.eulerAngles.z>345 && Pieza.transform.localRotation.eulerAngles.z<360)) {
					if (!final_lock) {
						// Snapping fixes the piece on the outline at z = 3.5, resets its scale and
						// rotation, and disables its collider so it cannot be picked up again.
						Pieza.transform.position = new Vector3 (piezaX, piezaY, 3.5f);
						Pieza.transform.localScale = new Vector3 (scaleOriginal, scaleOriginal, 1);
						Pieza.transform.localRotation=Quaternion.identity;
						Pieza.GetComponent<BoxCollider2D> ().enabled = false; 
						locked = true;
						final_lock = true;
						Camera.main.GetComponent<CrearPuzzle> ().ColocarPieza (PiezaNegra);
						//insertar el check
						DatosJuego.CentroDatos().PonerCheckSinSonido (Pieza);
						// Example: on level 4, the fourth snapped piece brings the placed count to
						// 4, which updates the score and schedules CrearSiguiente two seconds
						// later.
						if (Camera.main.GetComponent<CrearPuzzle> ().ObtenerPiezasColocadas () >= Camera.main.GetComponent<CrearPuzzle> ().GetNivel ()) {
							Camera.main.GetComponent<CrearPuzzle> ().ActualizarMarcador ();
							Invoke ("CrearSiguiente", 2);
						}
					}
				}

			}
		}
	}

	public void ActualizarEscala() {
		
		float piezaX = PiezaNegra.transform.position.x;
		float piezaY = PiezaNegra.transform.position.y;
		float x = Pieza.transform.position.x;
		float y = Pieza.transform.position.y;
		if (x > piezaX - Precision && x < piezaX + Precision) {
			if (y > piezaY - Precision && y < piezaY + Precision) {
				// With scaleOriginal at 0.5, the x scale must lie between 0.45 and 0.6; the y
				// scale is not checked.
				if(Pieza.transform.localScale.x>=scaleOriginal-0.05f && Pieza.transform.localScale.x<=scaleOriginal+0.1f) {
					if (!final_lock) {
						Pieza.transform.position = new Vector3 (piezaX, piezaY, 3.5f);
						Pieza.transform.localScale = new Vector3 (scaleOriginal, scaleOriginal, 1);
						Pieza.GetComponent<BoxCollider2D> ().enabled = false; 
						locked = true;
						final_lock = true;
						Camera.main.GetComponent<CrearPuzzle> ().ColocarPieza (PiezaNegra);
						DatosJuego.CentroDatos().PonerCheckSinSonido (Pieza);
						if (Camera.main.GetComponent<CrearPuzzle> ().ObtenerPiezasColocadas () >= Camera.main.GetComponent<CrearPuzzle> ().GetNivel ()) {
							Camera.main.GetComponent<CrearPuzzle> ().ActualizarMarcador ();
							Invoke ("CrearSiguiente", 2);
						}
					}
				}
				
			}
		}
	}
	
	void FixedUpdate() {
		// While a touch or the left mouse button is held, the piece follows the pointer. Releasing
		// relocks it wherever it is.
		if (!locked) {
			if(Input.touchCount > 0 || Input.GetMouseButton(0)) {
				float piezaX = PiezaNegra.transform.position.x;
				float piezaY = PiezaNegra.transform.position.y;
				float x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
				float y = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
				Vector3 posicionPuntero = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
				                                      Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 1);
				if (x > piezaX - Precision && x < piezaX + Precision) {
					if (y > piezaY - Precision && y < piezaY + Precision) {
						//Chequeando que piezas de esta operacion se comprueban en cada una
						if(Pieza.transform.localScale.x>=scaleOriginal-0.05f && Pieza.transform.localScale.x<=scaleOriginal+0.1f && Camera.main.GetComponent<CrearPuzzle>().GetNivel()==5) {
							Pieza.transform.position = new Vector3 (piezaX, piezaY, 3.5f);
							Pieza.transform.localScale = new Vector3 (scaleOriginal, scaleOriginal, 1);
							Pieza.GetComponent<BoxCollider2D> ().enabled = false; 
							locked = true;
							final_lock = true;
							Camera.main.GetComponent<CrearPuzzle> ().ColocarPieza (PiezaNegra);
							DatosJuego.CentroDatos().PonerCheckSinSonido (Pieza);
							if (Camera.main.GetComponent<CrearPuzzle> ().ObtenerPiezasColocadas () >= Camera.main.GetComponent<CrearPuzzle> ().GetNivel ()) {
								Camera.main.GetComponent<CrearPuzzle> ().ActualizarMarcador ();
								Invoke ("CrearSiguiente", 2);
							}
						} else if(((Pieza.transform.localRotation.eulerAngles.z<15 && Pieza.transform.localRotation.eulerAngles.z>=0) ||
								  		    (Pieza.transform.localRotation.eulerAngles.z>345 && Pieza.transform.localRotation.eulerAngles.z<360)) &&
						          Camera.main.GetComponent<CrearPuzzle>().GetNivel()==4) {
							Pieza.transform.position = new Vector3 (piezaX, piezaY, 3.5f);
							Pieza.transform.localScale = new Vector3 (scaleOriginal, scaleOriginal, 1);
							Pieza.transform.localRotation=Quaternion.identity;
							Pieza.GetComponent<BoxCollider2D> ().enabled = false; 
							locked = true;
							final_lock = true;
							Camera.main.GetComponent<CrearPuzzle> ().ColocarPieza (PiezaNegra);
							DatosJuego.CentroDatos().PonerCheckSinSonido (Pieza);
							if (Camera.main.GetComponent<CrearPuzzle> ().ObtenerPiezasColocadas () >= Camera.main.GetComponent<CrearPuzzle> ().GetNivel ()) {
								Camera.main.GetComponent<CrearPuzzle> ().ActualizarMarcador ();
								Invoke ("CrearSiguiente", 2);
							}
						} else if (DatosJuego.CentroDatos ().RecuperarNivelActual () != 5 && DatosJuego.CentroDatos().RecuperarNivelActual()!=4) {
							Pieza.transform.position = new Vector3 (piezaX, piezaY, 3.5f);
							Pieza.GetComponent<BoxCollider2D> ().enabled = false; 
							locked = true;
							final_lock = true;
							Camera.main.GetComponent<CrearPuzzle> ().ColocarPieza (PiezaNegra);
							DatosJuego.CentroDatos().PonerCheckSinSonido (Pieza);
							if (Camera.main.GetComponent<CrearPuzzle> ().ObtenerPiezasColocadas () >= Camera.main.GetComponent<CrearPuzzle> ().GetNivel ()) {
								Camera.main.GetComponent<CrearPuzzle> ().ActualizarMarcador ();
								Invoke ("CrearSiguiente", 2);
							}
						} else {
							// Near the outline but without meeting the level's condition, the
							// piece keeps following the pointer.
							Pieza.transform.position = posicionPuntero;
						}
					} else {
						Pieza.transform.position = posicionPuntero;
					}
				} else {
					Pieza.transform.position = posicionPuntero;
				}
			} else {
				locked = true;
			}
		}
	}

	/// <summary>
	/// Invoked by name two seconds after the last piece snaps. It clears final_lock and, on levels
	/// 4 and 5, resets the rotation or scale slider.
	/// </summary>
	void CrearSiguiente() {
		Camera.main.GetComponent<CrearPuzzle> ().CrearSiguiente ();
		final_lock=false;
		if (DatosJuego.CentroDatos ().RecuperarNivelActual () == 4) {
			Camera.main.GetComponent<CrearPuzzle> ().DeslizadorGiro.GetComponent<GirarPieza> ().ActualizarPosicionDeslizador ();
		} else if(DatosJuego.CentroDatos().RecuperarNivelActual()==5){
			Camera.main.GetComponent<CrearPuzzle> ().DeslizadorEscala.GetComponent<EscalarPieza> ().ActualizarPosicionDeslizador ();
		}
	}

	/// <summary>
	/// As a coroutine it runs only through StartCoroutine, and it shows Nombre after delay seconds.
	/// </summary>
	public IEnumerator ActivarNombre(float delay) {
		yield return new WaitForSeconds(delay);
		Nombre.SetActive (true);
	}
	
	/// <summary>
	/// Pinch scaling: the change in distance between touches 0 and 1 since the last frame, times
	/// 0.003, is added to both axes, and the result is clamped to 0.15–1.2. Example: fingers moving
	/// from 100 to 150 pixels apart add 0.15.
	/// </summary>
	private void Escalar()
	{
		
		// get 2 fingers touch in this frame
		Touch touch0 = Input.GetTouch(0);
		Touch touch1 = Input.GetTouch(1);
		
		// initial position of the fingers
		Vector2 beganPosTouch0 = touch0.position - touch0.deltaPosition;
		Vector2 beganPosTouch1 = touch1.position - touch1.deltaPosition;
		
		// initial distance
		float tInitialMagnitude = (beganPosTouch0 - beganPosTouch1).magnitude;
		
		// final distance
		float tFinalMagnitude = (touch0.position - touch1.position).magnitude;
		
		// the difference between them two
		float tOutput = tFinalMagnitude - tInitialMagnitude;
		// apply the difference into object scale
		Vector3 scale = transform.localScale;
		scale.x += tOutput * scaleFactor;
		scale.y += tOutput * scaleFactor;
		// you can add limit here as you like
		scale.x = Mathf.Clamp( scale.x, minScale, maxScale ); 
		scale.y = Mathf.Clamp( scale.y, minScale, maxScale ); 
		// done
		transform.localScale = scale;
	}
	
	public void SetFx(AudioClip pista) {
		//Evaluar en cada uso porque no cogemos la info que queremos, la cogemos cada vez que se cree la pieza
		if (pista != null) {
			// Passing null clears the clip, which stops OnTouchDown from playing a sound.
			GetComponent<AudioSource>().clip = pista;
		} else {
			GetComponent<AudioSource>().clip=null;
		}
	}

	/// <summary>
	/// Reports final_lock, which is true from a snap until CrearSiguiente runs.
	/// </summary>
	public bool estaBloqueado() {
		return final_lock;
	}
}
