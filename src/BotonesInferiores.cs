/*
 * Plays a staggered hide-and-show of the three bottom buttons. Each button's Animator gets
 * "desaparecer" set to true after 0.1, 0.3 or 0.5 s, then false exactly one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BotonesInferiores : MonoBehaviour
{
    public GameObject _botonAjustes;
    public GameObject _botonUsuarios;
    public GameObject _botonPiezas;

    public int contador;

    public void Animar()
    {
        // Every coroutine counts its delay from this call, not from the previous coroutine.
        StartCoroutine(Desactivar(_botonAjustes, 0.1f));
        StartCoroutine(Desactivar(_botonPiezas, 0.3f));
        StartCoroutine(Desactivar(_botonUsuarios, 0.5f));
        StartCoroutine(Activar(_botonAjustes, 1.1f));
        StartCoroutine(Activar(_botonPiezas, 1.3f));
        StartCoroutine(Activar(_botonUsuarios, 1.5f));
    }

    IEnumerator Activar(GameObject obj, float delay)
    {
        yield return new WaitForSeconds(delay);
        obj.GetComponent<Animator>().SetBool("desaparecer", false);
    }

    IEnumerator Desactivar(GameObject obj, float delay)
    {
        yield return new WaitForSeconds(delay);
        obj.GetComponent<Animator>().SetBool("desaparecer", true);

    }

}
