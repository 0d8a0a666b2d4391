using UnityEngine;

/// <summary>
/// Each slot of the odd-one-out game (PiezaLogicaIntruso sets its ID, Tipo and Voz). Tapped, it
/// says its name; an odd one is marked with the check, any other with the cross.
/// </summary>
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
