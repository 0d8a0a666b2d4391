using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A memory board: keeps its cards (PiezaMemoria) in order, from the first to the last.
/// Memoria6, Memoria12 and Memoria16 are the boards of 6, 12 and 16 cards.
/// </summary>
public class Memoria : MonoBehaviour
{
	// Cartas del tablero, en orden (posición 1 = Piezas[0])
	public GameObject[] Piezas;

	// Pone la pieza en la carta de la posición indicada (empezando en 1) y la deja boca abajo
	public void Crear (int posicion, GameObject pieza)
	{
		GameObject carta = Piezas[posicion - 1];
		PiezaMemoria memoria = carta.GetComponent<PiezaMemoria> ();

		// Datos de la pieza en el idioma actual
		memoria.ID = pieza.GetComponent<Pieza> ().ID;
		memoria.Nombre = pieza.GetComponent<Pieza> ().NombreActual ();
		memoria.Imagen.GetComponent<SpriteRenderer> ().sprite = pieza.GetComponent<SpriteRenderer> ().sprite;
		memoria.SetVoz (pieza.GetComponent<Pieza> ().VozActual ());
		memoria.SetFx (pieza.GetComponent<Pieza> ().FX);

		// La carta queda tapada como en PiezaMemoria.Restaurar:
		// en los niveles del taller (4 y 5) no se ve nada, en los demás se ve una sombra oscura
		carta.GetComponentInChildren<Animator> ().SetBool ("pulsado", false);
		if (Camera.main.GetComponent<CrearMemorias> ().GetLevel () > 3)
		{
			memoria.Imagen.GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);
		}
		else
		{
			Color32 fuerte = new Color (0, 0, 0, 100);
			fuerte.a = 100;
			memoria.Imagen.GetComponent<SpriteRenderer> ().color = fuerte;
		}

		// Se puede volver a pulsar
		carta.GetComponent<BoxCollider2D> ().enabled = true;
	}

	// Devuelve las cartas del tablero
	public List<GameObject> ObtenerLista ()
	{
		List<GameObject> lista = new List<GameObject> ();
		foreach (GameObject ob in Piezas)
		{
			lista.Add (ob);
		}
		return lista;
	}
}
