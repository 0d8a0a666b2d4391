using UnityEngine;

/// <summary>
/// A memory card. The first card tapped is stored on CrearMemorias, and the second one is compared
/// with it by ID.
/// </summary>
public class PiezaMemoria : MonoBehaviour {
	
	public string			ID;
	public GameObject		Imagen;
	public string			Nombre;
	
	private bool 			pulsado;
	
	private AudioClip		VozNombre;	
	private AudioClip		FX;
	
	/// <summary>
	/// The tap is acted on when the mouse button or touch is released, not when it is pressed. The
	/// animator's pressed state is held until then.
	/// </summary>
	private void FixedUpdate() {
		if(pulsado && !Input.GetMouseButton(0)) {
			Pulsado();
			pulsado = false;
			GetComponentInChildren<Animator> ().SetBool ("pulsado", pulsado);
		}
	}
	
	private void OnTouchDown() {
		pulsado = true;
		GetComponentInChildren<Animator> ().SetBool ("pulsado", pulsado);
	}

	private void Pulsado() {
		//Comprobar si ya hay una pulsada antes, y si no la hay guardarla
		if (Camera.main.GetComponent<CrearMemorias> ().GetPiezaActual () == null) {
			// Turning off the collider keeps this card from being tapped again and from matching
			// with itself while it waits for its pair.
			GetComponent<BoxCollider2D>().enabled = false; //Se desactiva para que no se pueda repulsar y arreglar con el cancel ni hacer nada
			Camera.main.GetComponent<CrearMemorias>().SetPiezaActual(this.gameObject);
			Imagen.GetComponent<SpriteRenderer>().color=new Color(255, 255, 255, 255);
			PlayFx();
		} else {
			//Comprobar si son iguales o no y actuar en consecuencia
			if (Camera.main.GetComponent<CrearMemorias> ().GetPiezaActual ().GetComponent<PiezaMemoria> ().ID == ID) {
				GetComponent<BoxCollider2D>().enabled = false; 
				Camera.main.GetComponent<CrearMemorias> ().GetPiezaActual ().GetComponent<BoxCollider2D>().enabled = false; 
				Imagen.GetComponent<SpriteRenderer>().color=new Color(255, 255, 255, 255);
				Camera.main.GetComponent<CrearMemorias> ().PonerCheck (this.gameObject);
				PlayVoz ();
				//Establecemos la pieza como nula ya que no hay que actuar cuando se pulse
				Camera.main.GetComponent<CrearMemorias> ().SetPiezaActual (null);
				Camera.main.GetComponent<CrearMemorias> ().ColocarPiezas (Nombre);
			} else {
				GetComponent<BoxCollider2D>().enabled = false; 
				//ponemos el cross y bloqueamos
				Imagen.GetComponent<SpriteRenderer>().color=new Color(255, 255, 255, 255);
				Camera.main.GetComponent<CrearMemorias> ().PonerCancel (this.gameObject);
				// Touch stays blocked for the whole mismatch sequence: 1 second until cancel, then
				// 1 more second until Restaurar, about 2 seconds in total.
				Camera.main.GetComponent<OnTouch> ().BloquearToque ();
				Invoke ("cancel", 1);
			}
		}

	}

	private void cancel() {
		GetComponentInChildren<Animator> ().SetBool ("pulsado", true);
		// The stored card is still the first one of the failed pair here, so both cards animate
		// together.
		Camera.main.GetComponent<CrearMemorias> ().GetPiezaActual ().GetComponent<PiezaMemoria> ().GetComponentInChildren<Animator> ().SetBool ("pulsado", true);
		Invoke ("Restaurar", 1);
	}

	private void Restaurar() {
		//Llama a la anterior y ponemos los colores del cross
		//Si es nivel del taller hay que mostrar un color y no transparent
		if (Camera.main.GetComponent<CrearMemorias>().GetLevel() > 3) {
			GetComponentInChildren<Animator> ().SetBool ("pulsado", false);
			Camera.main.GetComponent<CrearMemorias> ().GetPiezaActual ().GetComponent<PiezaMemoria> ().GetComponentInChildren<Animator> ().SetBool ("pulsado", false);
			Imagen.GetComponent<SpriteRenderer>().color=new Color(0, 0, 0, 0);
			Camera.main.GetComponent<CrearMemorias>().GetPiezaActual().GetComponent<PiezaMemoria>().Imagen.GetComponent<SpriteRenderer>().color=new Color(0, 0, 0, 0);
		} else {
			GetComponentInChildren<Animator> ().SetBool ("pulsado", false);
			Camera.main.GetComponent<CrearMemorias> ().GetPiezaActual ().GetComponent<PiezaMemoria> ().GetComponentInChildren<Animator> ().SetBool ("pulsado", false);
			Color32 fuerte = new Color (0, 0, 0, 100);
			fuerte.a=100;
			Imagen.GetComponent<SpriteRenderer> ().color = fuerte;
			Camera.main.GetComponent<CrearMemorias> ().GetPiezaActual ().GetComponent<PiezaMemoria> ().Imagen.GetComponent<SpriteRenderer> ().color = fuerte;
		}
		// The stored card must be re-enabled before SetPiezaActual(null), because clearing it
		// first would lose the reference to it.
		GetComponent<BoxCollider2D>().enabled = true; 
		Camera.main.GetComponent<CrearMemorias> ().GetPiezaActual ().GetComponent<BoxCollider2D>().enabled = true;
		Camera.main.GetComponent<CrearMemorias> ().SetPiezaActual (null);
		Camera.main.GetComponent<OnTouch> ().DesbloquearToque ();
	}

	/// <summary>
	/// A null clip is ignored, and any clip set earlier is kept.
	/// </summary>
	public void SetFx(AudioClip EfectoSonido) {
		if (EfectoSonido != null) {
			FX = EfectoSonido;
		}
	}
	
	public void SetVoz(AudioClip Voz) {
		if (Voz != null) {
			VozNombre = Voz;
		}
	}

	private void PlayFx() {
		//Reproducir FX
		if (GetComponent<AudioSource> () != null && FX != null) {
			// Sound plays only when Volumen is exactly 1. Any other value mutes it.
			if (DatosJuego.CentroDatos ().Volumen == 1f) {
				GetComponent<AudioSource> ().volume = 0.3f;
				GetComponent<AudioSource> ().clip = FX;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

	private void PlayVoz() {
		//Reproducir Voz en la otra
		if (GetComponent<AudioSource>() != null && VozNombre != null) {
			if (DatosJuego.CentroDatos().Volumen == 1f) {
				// Replays the first card's current clip at low volume, under this card's spoken
				// name at full volume.
				Camera.main.GetComponent<CrearMemorias> ().GetPiezaActual ().GetComponent<AudioSource> ().volume = 0.3f;
				Camera.main.GetComponent<CrearMemorias> ().GetPiezaActual ().GetComponent<AudioSource> ().Play ();
				GetComponent<AudioSource> ().volume = 1f;
				GetComponent<AudioSource> ().clip = VozNombre;
				GetComponent<AudioSource> ().Play ();
			}
		}
	}

}
