using UnityEngine;

public class Volumen : MonoBehaviour
{
	public bool FX;

	void Start ()
	{
		ActualizarVolumen ();
	}

	public void ActualizarVolumen ()
	{
		//Control de volumen desde el propio componente AudioSource
		if (gameObject.GetComponent <AudioSource> () != null)
		{
			// The later checks overwrite this value, so a setting of 0 keeps even FX silent.
			gameObject.GetComponent <AudioSource> ().volume = DatosJuego.CentroDatos ().Volumen;

			//Si estamos activando un FX OJO CON ESTO...
			if (DatosJuego.CentroDatos ().Volumen > 0 && FX)
			{
				//el volumen del FX queda fijo en 0.3 (30%)
				gameObject.GetComponent <AudioSource> ().volume = 0.3f;
			}

			//Si estamos activando errores FX OJO CON ESTO...
			if (DatosJuego.CentroDatos ().Volumen > 0
				&& FX
				&& gameObject.GetComponent <FXerror> () != null)
			{
				//el volumen del FX de error queda fijo en 0.12 (12%)
				gameObject.GetComponent <AudioSource> ().volume = 0.12f;
			}
		}
	}
}
