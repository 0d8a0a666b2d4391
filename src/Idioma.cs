using UnityEngine;
using TMPro;

/// <summary>
/// A text in the three languages: puts the current language's one in its TextMeshPro (or
/// TextMeshProUGUI).
/// </summary>
public class Idioma : MonoBehaviour
{
	public string Spanish;
	public string Catalan;
	public string English;

	void Start ()
	{
		ActualizarIdioma ();
	}

	public void ActualizarIdioma ()
	{
		string texto = string.Empty;
		if (DatosJuego.CentroDatos ().Idioma == IdiomaJuego.SPANISH)
		{
			texto = Spanish;
		}
		else if (DatosJuego.CentroDatos ().Idioma == IdiomaJuego.CATALAN)
		{
			texto = Catalan;
		}
		else if (DatosJuego.CentroDatos ().Idioma == IdiomaJuego.ENGLISH)
		{
			texto = English;
		}

		if (GetComponent<TextMeshPro> () != null)
		{
			GetComponent<TextMeshPro> ().text = texto;
		}
		else if (GetComponent<TextMeshProUGUI> () != null)
		{
			GetComponent<TextMeshProUGUI> ().text = texto;
		}
	}
}
