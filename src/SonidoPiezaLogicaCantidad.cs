/*
 * On touch, plays its clip at full volume only when the game volume equals exactly 1.
 */
using UnityEngine;

public class SonidoPiezaLogicaCantidad : MonoBehaviour
{
	void OnTouchDown ()
	{
		if (GetComponent <AudioSource> ().clip != null && DatosJuego.CentroDatos ().Volumen == 1f)
		{
			GetComponent <AudioSource> ().volume = 1f;
			GetComponent <AudioSource> ().Play ();
		}
	}
}
