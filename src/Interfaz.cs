using UnityEngine;

/// <summary>
/// The root of the Portada menu: gives any script access to its panels.
/// </summary>
public class Interfaz : MonoBehaviour
{
	public GameObject Portada;
	public GameObject ParteCentral;
	public GameObject Secciones;
	public GameObject Niveles;
	public GameObject BotonPortada;

	//La interfaz de la escena actual
	static Interfaz centroInterfaz;

	public static Interfaz CentroInterfaz ()
	{
		return centroInterfaz;
	}

	void Awake ()
	{
		centroInterfaz = this;
		//Al arrancar el menú se leen los jugadores y el progreso (datos.dat)
		DatosJuego.CentroDatos ().IniciarDatosJuego ();
	}

	// Muestra el botón de volver atrás
	public void UsarBotonPortada ()
	{
		BotonPortada.SetActive (true);
	}
}
