using UnityEngine;

/// <summary>
/// A two-part puzzle: each part with its picture and its text.
/// </summary>
public class PiezaDoble : MonoBehaviour {
	public GameObject Parte1;
	public GameObject Parte2;
	public GameObject ImagenParte1;
	public GameObject ImagenParte2;
	public GameObject Texto1;
	public GameObject Texto2;
}
