using UnityEngine;
using System.Collections;

/// <summary>
/// The menu's central panel, with the game buttons (puzzles, memory and logic).
/// </summary>
public class ParteCentral : MonoBehaviour
{
	public GameObject _botonPuzzles;
	public GameObject _botonMemorias;
	public GameObject _botonLogicas;

	// Los botones aparecen uno detrás de otro, como en Portada.Iniciar
	public void Iniciar ()
	{
		StartCoroutine (Activar (_botonPuzzles, 0.3f));
		StartCoroutine (Activar (_botonMemorias, 0.6f));
		StartCoroutine (Activar (_botonLogicas, 0.9f));
	}

	// Los botones desaparecen uno detrás de otro, como en Portada.Desactivar
	public void Desactivar ()
	{
		StartCoroutine (Desactivar (_botonPuzzles, 0.1f));
		StartCoroutine (Desactivar (_botonMemorias, 0.2f));
		StartCoroutine (Desactivar (_botonLogicas, 0.3f));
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
}
