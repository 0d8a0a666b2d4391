/*
 * Plays a spoken number for a touchable square and reports that number to the level builder. A
 * count is stored through SetCantidad. When OnTouchDown is invoked, the count goes to CrearLogicas
 * on the main camera. A clip in the current game language is then loaded and played on this
 * object's AudioSource.
 */
using UnityEngine;

public class CuadroLogica : MonoBehaviour
{
	/// <summary>
	/// Stays 0 until SetCantidad is called, and only values 1 to 9 select a clip.
	/// </summary>
	private int cantidad;

	public CuadroLogica ()
	{
	}

	public void SetCantidad(int n)
	{
		cantidad = n;
	}

	private void OnTouchDown()
	{
		// Camera.main must exist and carry a CrearLogicas component for this call to succeed.
		Camera.main.GetComponent<CrearLogicas>().PonerNombreActualNivel5(cantidad);

		PlaySonido();
	}

	private void PlaySonido()
	{
		string idioma = string.Empty;

		// Chooses the language folder and file suffix: Spanish with cantidad 3 loads
		// "Voces/Numeros/castellano/tres_castellano".
		if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CASTELLANO)
			idioma = "castellano";
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
			idioma = "catalan";
		else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
			idioma = "ingles";

		// The "as AudioClip" cast gives null when the resource is missing or is not an AudioClip.
		if (cantidad == 1)
			GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/"+idioma+"/uno_"+idioma) as AudioClip;
		else if (cantidad == 2)
			GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/"+idioma+"/dos_"+idioma) as AudioClip;
		else if (cantidad == 3)
			GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/"+idioma+"/tres_"+idioma) as AudioClip;
		else if (cantidad == 4)
			GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/"+idioma+"/cuatro_"+idioma) as AudioClip;
		else if (cantidad == 5)
			GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/"+idioma+"/cinco_"+idioma) as AudioClip;
		else if (cantidad == 6)
			GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/"+idioma+"/seis_"+idioma) as AudioClip;
		else if (cantidad == 7)
			GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/"+idioma+"/siete_"+idioma) as AudioClip;
		else if (cantidad == 8)
			GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/"+idioma+"/ocho_"+idioma) as AudioClip;
		else if (cantidad == 9)
			GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/"+idioma+"/nueve_"+idioma) as AudioClip;

		// Play is skipped when the AudioSource has no clip assigned.
		if (GetComponent<AudioSource>().clip != null)
		{
			GetComponent<AudioSource>().Play();
		}
	}
}
