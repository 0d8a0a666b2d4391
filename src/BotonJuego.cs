using UnityEngine;

/// <summary>
/// A game button (puzzles, memory or logic) on the central panel: picks the game and opens the
/// sections.
/// </summary>
public class BotonJuego : MonoBehaviour
{
	public TipoJuego tipo;

	void OnTouchDown ()
	{
		DatosJuego.CentroDatos ().setTipoJuego (tipo);
		Interfaz.CentroInterfaz ().ParteCentral.GetComponent<ParteCentral> ().Desactivar ();
		// Lo contrario de BotonPortada: la parte central baja a (0,-20,0) y las secciones llegan al centro
		iTween.MoveTo (Interfaz.CentroInterfaz ().ParteCentral, new Vector3 (0f, -20f, 0f), 1f);
		iTween.MoveTo (Interfaz.CentroInterfaz ().Secciones, new Vector3 (0f, 0f, 0f), 1f);
		Interfaz.CentroInterfaz ().Secciones.GetComponent<Secciones> ().Iniciar ();
	}
}
