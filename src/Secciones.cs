/*
 * Pages twelve section buttons as two pages of six, showing and hiding them through the Animator
 * "desaparecer" flag rather than SetActive. Start hides everything through DesactivarTodo, and
 * Iniciar then fades in page 1, the page counter and the right arrow. Derecha and Izquierda switch
 * pages only when the move is valid. Each switch fades out the old six in 0.2 s steps, fades in
 * the new six and swaps the arrows. The field parte records the current page and gates the arrows.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class Secciones : MonoBehaviour
{
	public GameObject _colores;
	public GameObject _numeros;
	public GameObject _comidas;
	public GameObject _transporte;
	public GameObject _ropa;
	public GameObject _colegio;
	public GameObject _animales;
	public GameObject _formas;
	public GameObject _letras;
	public GameObject _casa;
	public GameObject _cuerpo;
	public GameObject _naturaleza;
	public GameObject _ParteSup;
	public GameObject _izq;
	public GameObject _der;

	/// <summary>
	/// Current page, 1 or 2; every page method sets it, and Izquierda and Derecha read it.
	/// </summary>
	private int parte;

	//Fades animator
	void Start ()
	{
		DesactivarTodo ();
	}

	public void DesactivarTodo ()
	{
		parte = 1;
		// The counter text changes at once, while the hides are still waiting on their delays.
		_ParteSup.GetComponent<TextMeshPro> ().text = "1/2";
		StartCoroutine (Desactivar (_transporte, 0.2f));
		StartCoroutine (Desactivar (_ropa, 0.4f));
		StartCoroutine (Desactivar (_colegio, 0.6f));
		StartCoroutine (Desactivar (_casa, 0.8f));
		StartCoroutine (Desactivar (_cuerpo, 1.0f));
		StartCoroutine (Desactivar (_naturaleza, 1.2f));
		StartCoroutine (Desactivar (_colores, 0.2f));
		StartCoroutine (Desactivar (_numeros, 0.4f));
		StartCoroutine (Desactivar (_comidas, 0.6f));
		StartCoroutine (Desactivar (_animales, 0.8f));
		StartCoroutine (Desactivar (_formas, 1.0f));
		StartCoroutine (Desactivar (_letras, 1.2f));
		StartCoroutine (Desactivar (_izq, 1.2f));
		StartCoroutine (Desactivar (_der, 1.2f));
	}

	public void Iniciar ()
	{
		parte = 1;
		StartCoroutine (Activar (_colores, 0.2f));
		StartCoroutine (Activar (_numeros, 0.4f));
		StartCoroutine (Activar (_comidas, 0.6f));
		StartCoroutine (Activar (_animales, 0.8f));
		StartCoroutine (Activar (_formas, 1.0f));
		StartCoroutine (Activar (_letras, 1.2f));
		// _ParteSup fades in, but its text is not set here; it relies on DesactivarTodo having
		// already written 1/2.
		StartCoroutine (Activar (_ParteSup, 1.5f));
		StartCoroutine (Activar (_der, 1.8f));
	}

	//Parte1
	public void IniciarParte1 ()
	{
		parte = 1;
		StartCoroutine (Desactivar (_transporte, 0.2f));
		StartCoroutine (Desactivar (_ropa, 0.4f));
		StartCoroutine (Desactivar (_colegio, 0.6f));
		StartCoroutine (Desactivar (_casa, 0.8f));
		StartCoroutine (Desactivar (_cuerpo, 1.0f));
		StartCoroutine (Desactivar (_naturaleza, 1.2f));
		// The first new button starts at 1.2 s, the same moment the last old one starts to hide,
		// so the pages follow each other: old buttons run from 0.2 to 1.2 s and new ones from 1.2
		// to 2.2 s.
		StartCoroutine (Activar (_colores, 1.2f));
		StartCoroutine (Activar (_numeros, 1.4f));
		StartCoroutine (Activar (_comidas, 1.6f));
		StartCoroutine (Activar (_animales, 1.8f));
		StartCoroutine (Activar (_formas, 2.0f));
		StartCoroutine (Activar (_letras, 2.2f));
		_ParteSup.GetComponent<TextMeshPro> ().text = "1/2";
		// The left arrow hides at 1.3 s, and the right arrow appears at 2.5 s, after all six
		// buttons.
		StartCoroutine (Desactivar (_izq, 1.3f));
		StartCoroutine (Activar (_der, 2.5f));
	}

	//Parte2
	public void IniciarParte2 ()
	{
		parte = 2;
		StartCoroutine (Desactivar (_colores, 0.2f));
		StartCoroutine (Desactivar (_numeros, 0.4f));
		StartCoroutine (Desactivar (_comidas, 0.6f));
		StartCoroutine (Desactivar (_animales, 0.8f));
		StartCoroutine (Desactivar (_formas, 1f));
		StartCoroutine (Desactivar (_letras, 1.2f));
		StartCoroutine (Activar (_transporte, 1.2f));
		StartCoroutine (Activar (_ropa, 1.4f));
		StartCoroutine (Activar (_colegio, 1.6f));
		StartCoroutine (Activar (_casa, 1.8f));
		StartCoroutine (Activar (_cuerpo, 2.0f));
		StartCoroutine (Activar (_naturaleza, 2.2f));
		_ParteSup.GetComponent<TextMeshPro> ().text = "2/2";
		StartCoroutine (Desactivar (_der, 1.3f));
		StartCoroutine (Activar (_izq, 2.5f));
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

	public void Izquierda ()
	{
		if (parte == 2)
		{
			IniciarParte1 ();
		}	
	}

	public void Derecha ()
	{
		if (parte == 1)
		{
			IniciarParte2 ();
		}	
	}
}
