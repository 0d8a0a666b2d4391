using UnityEngine;

// Puzzle de dos partes: cada parte con su imagen y su texto
public class PiezaDoble : MonoBehaviour {
	public GameObject Parte1;
	public GameObject Parte2;
	public GameObject ImagenParte1;
	public GameObject ImagenParte2;
	public GameObject Texto1;
	public GameObject Texto2;
}
