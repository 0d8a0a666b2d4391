using UnityEngine;

/// <summary>
/// Data of each piece (a prefab in Resources/Piezas): its ID, its theme, how many things the
/// picture shows, and its name and voice in the three languages.
/// </summary>
public class Pieza : MonoBehaviour
{
	public string		ID;
	public TipoPiezas	Tipo;
	public int			cantidad;

	public string		Nombre_Spanish;
	public string		Nombre_Catalan;
	public string		Nombre_English;

	public AudioClip	Voz_Spanish;
	public AudioClip	Voz_Catalan;
	public AudioClip	Voz_English;

	public AudioClip	FX;

	// Nombre en el idioma actual del juego
	public string NombreActual ()
	{
		string nombre = string.Empty;
		if (DatosJuego.CentroDatos ().Idioma == IdiomaJuego.SPANISH)
		{
			nombre = Nombre_Spanish;
		}
		else if (DatosJuego.CentroDatos ().Idioma == IdiomaJuego.CATALAN)
		{
			nombre = Nombre_Catalan;
		}
		else if (DatosJuego.CentroDatos ().Idioma == IdiomaJuego.ENGLISH)
		{
			nombre = Nombre_English;
		}
		return nombre;
	}

	// Voz en el idioma actual del juego
	public AudioClip VozActual ()
	{
		AudioClip voz = null;
		if (DatosJuego.CentroDatos ().Idioma == IdiomaJuego.SPANISH)
		{
			voz = Voz_Spanish;
		}
		else if (DatosJuego.CentroDatos ().Idioma == IdiomaJuego.CATALAN)
		{
			voz = Voz_Catalan;
		}
		else if (DatosJuego.CentroDatos ().Idioma == IdiomaJuego.ENGLISH)
		{
			voz = Voz_English;
		}
		return voz;
	}
}
