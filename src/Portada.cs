/*
 * Staggers the cover screen's seven elements in and out. Start deactivates all of them, then
 * reactivates each after its own delay, so they appear one by one from 0.3 s to 2.5 s. Iniciar and
 * Desactivar never toggle the objects; they clear or set each Animator's "desaparecer" bool after
 * a delay and leave the showing and hiding to the animation. Every delay counts from the same
 * call, because each coroutine waits on its own.
 */
using UnityEngine;
using System.Collections;

public class Portada : MonoBehaviour
{
	public GameObject _chica;
	public GameObject _flecha;
	public GameObject _botonPlay;
	public GameObject _botonAjustes;
	public GameObject _botonUsuarios;
	public GameObject _botonPiezas;
	public GameObject _titulo;
	
	void Start ()
	{
		_chica.SetActive (false);
		_botonPlay.SetActive (false);
		_botonAjustes.SetActive (false);
		_botonUsuarios.SetActive (false);
		_botonPiezas.SetActive (false);
		_titulo.SetActive (false);
		_flecha.SetActive (false);
		StartCoroutine (ActivarInicio (_chica, 0.3f));
		StartCoroutine (ActivarInicio (_titulo, 0.9f));
		StartCoroutine (ActivarInicio (_botonPlay, 1.2f));
		StartCoroutine (ActivarInicio (_botonAjustes, 1.5f));
		StartCoroutine (ActivarInicio (_botonPiezas, 1.75f));
		StartCoroutine (ActivarInicio (_botonUsuarios, 2f));
		StartCoroutine (ActivarInicio (_flecha, 2.5f));
	}

	public void Iniciar ()
	{	
		StartCoroutine (Activar (_chica, 0.3f));
		StartCoroutine (Activar (_titulo, 0.9f));
		StartCoroutine (Activar (_botonPlay, 1.2f));
		StartCoroutine (Activar (_botonAjustes, 1.5f));
		StartCoroutine (Activar (_botonPiezas, 1.8f));
		StartCoroutine (Activar (_botonUsuarios, 2.1f));
		StartCoroutine (Activar (_flecha, 2.5f));
	}

	public void Desactivar ()
	{
		// The hide order differs from the show order: the arrow leaves second here but appears
		// last in Iniciar.
		StartCoroutine (Desactivar (_chica, 0.1f));
		StartCoroutine (Desactivar (_flecha, 0.2f));
		StartCoroutine (Desactivar (_titulo, 0.3f));
		StartCoroutine (Desactivar (_botonPlay, 0.4f));
		StartCoroutine (Desactivar (_botonAjustes, 0.5f));
		StartCoroutine (Desactivar (_botonPiezas, 0.6f));
		StartCoroutine (Desactivar (_botonUsuarios, 0.7f));
	}

	IEnumerator ActivarInicio (GameObject obj, float delay)
	{
		yield return new WaitForSeconds (delay);
		obj.SetActive (true);
	}
	/// <summary>
	/// Unlike ActivarInicio, this never activates the object, so it expects the object to be active
	/// already and to carry an Animator; any AudioSource is enabled and played before the flag is
	/// cleared.
	/// </summary>
	IEnumerator Activar (GameObject obj, float delay)
	{
		yield return new WaitForSeconds (delay);
		if (obj.GetComponent <AudioSource> () != null)
		{
			obj.GetComponent <AudioSource> ().enabled = true;
			obj.GetComponent <AudioSource> ().Play ();
		}
		obj.GetComponent <Animator> ().SetBool ("desaparecer", false);
	}

	IEnumerator Desactivar (GameObject obj, float delay)
	{
		yield return new WaitForSeconds (delay);
		obj.GetComponent <Animator> ().SetBool ("desaparecer", true);
	}
}
