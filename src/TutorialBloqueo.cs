/*
 * Swaps the level-select screen for a lock notice and back again. Activar enables this object's
 * collider and hides the five levels and the title through their "desaparecer" Animator flags. It
 * then staggers in dino, bubble and block, and deactivates the levels after 1 s. Touching the
 * collider calls Desactivar, which reverses all of this: it disables the collider and hides the
 * notice. It reactivates the levels at 1 s and clears their flags at 1.2 s. BloqueoVisible, read
 * through Visible, becomes true on Activar and false 1 s after Desactivar.
 */
using UnityEngine;
using System.Collections;

public class TutorialBloqueo : MonoBehaviour {

	public GameObject Lv1;
	public GameObject Lv2;
	public GameObject Lv3;
	public GameObject Lv4;
	public GameObject Lv5;
	public GameObject Titulo;



	public GameObject dino;
	public GameObject bocadillo;
	public GameObject block;

	bool BloqueoVisible;
	void Start () {
		BloqueoVisible = false;

		// The notice starts flagged hidden, so Activar's later flag clears are what make it
		// appear.
		dino.GetComponent<Animator>().SetBool("desaparecer", true);
		bocadillo.GetComponent<Animator>().SetBool("desaparecer", true);
		block.GetComponent<Animator>().SetBool("desaparecer", true);
	}
	
	public void Activar()
	{
		BloqueoVisible = true;
		GetComponent<BoxCollider2D>().enabled = true;

		Lv1.GetComponent<Animator>().SetBool("desaparecer", true);
		Lv2.GetComponent<Animator>().SetBool("desaparecer", true);
		Lv3.GetComponent<Animator>().SetBool("desaparecer", true);
		Lv4.GetComponent<Animator>().SetBool("desaparecer", true);
		Lv5.GetComponent<Animator>().SetBool("desaparecer", true);
		Titulo.GetComponent<Animator>().SetBool("desaparecer", true);

	    StartCoroutine(Activar(dino , 0.5f));
		StartCoroutine(Activar(bocadillo , 0.75f));
	    StartCoroutine(Activar(block , 1f));

		Invoke("DesactivarNiveles", 1f);
	}

	public void Desactivar()
	{
		Invoke("Bloquear", 1f);
		GetComponent<BoxCollider2D>().enabled = false;
	
		StartCoroutine(Desactivar(dino , 0.2f));
		StartCoroutine(Desactivar(bocadillo , 0.1f));
		StartCoroutine(Desactivar(block , 0f));
		Invoke("ActivarNiveles", 1f);
		// The 1.2 s delay falls after ActivarNiveles runs at 1 s, so the levels are active again
		// when their flags are cleared.
		StartCoroutine(Activar(Lv1, 1.2f));
		StartCoroutine(Activar(Lv2, 1.2f));
		StartCoroutine(Activar(Lv3, 1.2f));
		StartCoroutine(Activar(Lv4, 1.2f));
		StartCoroutine(Activar(Lv5, 1.2f));
		StartCoroutine(Activar(Titulo, 1.2f));
	}

	/// <summary>
	/// Hides the notice at once, without restoring the levels or changing BloqueoVisible.
	/// </summary>
	public void DesactivarDino()
	{
		GetComponent<BoxCollider2D>().enabled = false;
	
		StartCoroutine(Desactivar(dino , 0f));
		StartCoroutine(Desactivar(bocadillo , 0f));
		StartCoroutine(Desactivar(block , 0f));
	}

	void OnTouchDown()
	{
		Desactivar();
	}

	IEnumerator Activar (GameObject obj , float delay)
	{
		yield return new WaitForSeconds(delay);
		obj.GetComponent<Animator>().SetBool("desaparecer", false);
	}

	IEnumerator Desactivar (GameObject obj, float delay)
	{
		yield return new WaitForSeconds(delay);
		obj.GetComponent<Animator>().SetBool("desaparecer", true);
	}

	void DesactivarNiveles()
	{
		Lv1.SetActive(false);
		Lv2.SetActive(false);
		Lv3.SetActive(false);
		Lv4.SetActive(false);
		Lv5.SetActive(false);
	}

	void ActivarNiveles()
	{
		Lv1.SetActive(true);
		Lv2.SetActive(true);
		Lv3.SetActive(true);
		Lv4.SetActive(true);
		Lv5.SetActive(true);
	}

	public void Bloquear()
	{
		BloqueoVisible = false;
	}

	public bool Visible()
	{
		return BloqueoVisible;
	}
}
