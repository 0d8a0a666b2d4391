/*
 * On touch, plays this object's AudioSource if it has one with a clip; SetVoz replaces that clip,
 * doing nothing when there is no AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class PiezaSombra : MonoBehaviour
{
	void OnTouchDown ()
	{
		if (GetComponent <AudioSource> () != null && GetComponent <AudioSource> ().clip != null)
			GetComponent <AudioSource> ().Play ();
	}

	public void SetVoz (AudioClip voz)
	{
		if (GetComponent <AudioSource> () != null)
			GetComponent <AudioSource> ().clip = voz;
	}
}
