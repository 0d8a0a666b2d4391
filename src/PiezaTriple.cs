/*
 * Only holds nine Inspector-assigned references, grouped by name as three parts, three images and
 * three texts; it has no behaviour.
 */
using UnityEngine;

public class PiezaTriple : MonoBehaviour {
	public GameObject Parte1;
	public GameObject Parte2;
	public GameObject Parte3;
	public GameObject ImagenParte1;
	public GameObject ImagenParte2;
	public GameObject ImagenParte3;
	public GameObject Texto1;
	public GameObject Texto2;
	public GameObject Texto3;
}
