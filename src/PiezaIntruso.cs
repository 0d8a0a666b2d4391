using UnityEngine;

// Cada hueco del juego del intruso (PiezaLogicaIntruso le pone ID, Tipo y Voz).
// Al pulsarla dice su nombre; si es un intruso se marca con el check, y si no, con la equis
public class PiezaIntruso : MonoBehaviour
{
	public string		ID;
	public TipoPiezas	Tipo;
	public AudioClip	Voz;

	private void OnTouchDown ()
	{
		PlayVoz ();

		PiezaLogicaIntruso logica = Camera.main.GetComponent<CrearLogicas> ().PiezaActual.GetComponent<PiezaLogicaIntruso> ();

		if (EsIntruso (logica))
		{
			DatosJuego.CentroDatos ().PonerCheck (gameObject);
			// Ya encontrado: no se puede volver a pulsar
			GetComponent<BoxCollider2D> ().enabled = false;
			logica.IntrusoEncontrado ();
		}
		else
		{
			DatosJuego.CentroDatos ().PonerCancel (gameObject);
		}
	}

	private bool EsIntruso (PiezaLogicaIntruso logica)
	{
		// Las primeras rondas repiten un mismo dibujo: el intruso es el de otro ID.
		// Después (desde contador 4, ver PiezaLogicaIntruso.Reiniciar) los intrusos son de otro tema
		if (Camera.main.GetComponent<CrearLogicas> ().contador < 4)
		{
			return ID != logica.RecuperarID ();
		}
		else
		{
			return Tipo != DatosJuego.CentroDatos ().getTipoPiezas ();
		}
	}

	private void PlayVoz ()
	{
		//Reproducir la voz
		if (GetComponent<AudioSource> () != null && Voz != null && DatosJuego.CentroDatos ().Volumen == 1f)
		{
			GetComponent<AudioSource> ().volume = 1f;
			GetComponent<AudioSource> ().clip = Voz;
			GetComponent<AudioSource> ().Play ();
		}
	}
}
