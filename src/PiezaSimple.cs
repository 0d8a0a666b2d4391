/*
 * Only holds three Inspector-assigned object references; it has no behaviour.
 */
using UnityEngine;

public class PiezaSimple : MonoBehaviour {
	public GameObject pieza1;
	public GameObject texto1;
	public GameObject imagen1;
}
