using UnityEngine;

/// <summary>
/// The cover's Play button: the reverse of going back to the cover with BotonPortada.
/// </summary>
public class BotonPlay : MonoBehaviour
{
	void OnTouchDown ()
	{
		Interfaz.CentroInterfaz ().Portada.GetComponent<Portada> ().Desactivar ();
		iTween.MoveTo (Interfaz.CentroInterfaz ().Portada, new Vector3 (-20f, 0f, 0f), 1f);
		iTween.MoveTo (Interfaz.CentroInterfaz ().ParteCentral, new Vector3 (0f, 0f, 0f), 1f);
		Interfaz.CentroInterfaz ().ParteCentral.GetComponent<ParteCentral> ().Iniciar ();
		Interfaz.CentroInterfaz ().UsarBotonPortada ();
	}
}
