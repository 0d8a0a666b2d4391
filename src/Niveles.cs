using UnityEngine;
using System.Collections;

/// <summary>
/// The level panel: the five level buttons and the title appear and disappear one after another.
/// </summary>
public class Niveles : MonoBehaviour
{
	public GameObject _nivel1;
	public GameObject _nivel2;
	public GameObject _nivel3;
	public GameObject _nivel4;
	public GameObject _nivel5;
	public GameObject _titulo;

	// Muestra los niveles uno a uno y, al final, el efecto del nivel más alto abierto
	public void ActivarTodo ()
	{
		StartCoroutine (Activar (_nivel1, 0.2f));
		StartCoroutine (Activar (_nivel2, 0.4f));
		StartCoroutine (Activar (_nivel3, 0.6f));
		StartCoroutine (Activar (_nivel4, 0.8f));
		StartCoroutine (Activar (_nivel5, 1.0f));
		StartCoroutine (Activar (_titulo, 1.2f));
		// El efecto sale cuando ya se ven todos (los botones crean su efecto al actualizar el bloqueo)
		StartCoroutine (ActivarEfectos (1.5f));
	}

	// Oculta los niveles uno a uno
	public void DesactivarTodo ()
	{
		StartCoroutine (Desactivar (_nivel1, 0.2f));
		StartCoroutine (Desactivar (_nivel2, 0.4f));
		StartCoroutine (Desactivar (_nivel3, 0.6f));
		StartCoroutine (Desactivar (_nivel4, 0.8f));
		StartCoroutine (Desactivar (_nivel5, 1.0f));
		StartCoroutine (Desactivar (_titulo, 1.2f));
	}

	// Oculta todo de golpe
	public void DesactivarTodoRapido ()
	{
		_nivel1.GetComponent <Animator> ().SetBool ("desaparecer", true);
		_nivel2.GetComponent <Animator> ().SetBool ("desaparecer", true);
		_nivel3.GetComponent <Animator> ().SetBool ("desaparecer", true);
		_nivel4.GetComponent <Animator> ().SetBool ("desaparecer", true);
		_nivel5.GetComponent <Animator> ().SetBool ("desaparecer", true);
		_titulo.GetComponent <Animator> ().SetBool ("desaparecer", true);
	}

	// Oculta los niveles uno a uno, empezando por el último
	public void DesactivarTodoInversa ()
	{
		StartCoroutine (Desactivar (_titulo, 0.2f));
		StartCoroutine (Desactivar (_nivel5, 0.4f));
		StartCoroutine (Desactivar (_nivel4, 0.6f));
		StartCoroutine (Desactivar (_nivel3, 0.8f));
		StartCoroutine (Desactivar (_nivel2, 1.0f));
		StartCoroutine (Desactivar (_nivel1, 1.2f));
	}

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

	IEnumerator ActivarEfectos (float delay)
	{
		yield return new WaitForSeconds (delay);
		BotonNivel[] botones = GetComponentsInChildren <BotonNivel> ();
		for (int i = 0; i < botones.Length; i++)
		{
			botones[i].ActivarEfecto ();
		}
	}
}
