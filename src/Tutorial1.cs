/*
 * Shows a random current-piece sprite and sets one tutorial Animator flag based on the level. On
 * touch, it plays the exit animation and loads Puzzles 2 s later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tutorial1 : MonoBehaviour
{
	public bool Tuto1;

	public GameObject Dibujo;

	void Start ()
	{
		Dibujo.GetComponent <SpriteRenderer> ().sprite = DatosJuego.CentroDatos ().GetPiezaAleatoriaActual ();
	}

	void FixedUpdate ()
	{
		if (Tuto1)
		{
			if (DatosJuego.CentroDatos ().RecuperarNivelActual () == 5)
			{
				GetComponent <Animator> ().SetBool ("tuto1", true);
			}
			else if (DatosJuego.CentroDatos ().RecuperarNivelActual () == 4)
			{
				GetComponent <Animator> ().SetBool ("tuto2", true);
			}
			// Cleared after one pass, so the level check runs once each time Tuto1 is set.
			Tuto1 = false;
		}
	}

	void OnTouchDown ()
	{
		Resources.UnloadUnusedAssets ();
		GetComponent <Animator> ().SetBool ("salir", true);
		Invoke ("IrAPuzzles", 2f);
	}

	public void IrAPuzzles ()
	{
		SceneManager.LoadScene("Puzzles"); 
	}
}
