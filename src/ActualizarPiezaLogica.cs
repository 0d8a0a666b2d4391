/*
 * Swaps the current logic piece only once a touch on this object is released. OnTouchDown sets the
 * pulsado flag and starts the hide animation. The next physics step that finds the mouse button up
 * plays the optional sound, asks CrearLogicas for a new piece and resets the flag and animation.
 */
using UnityEngine;

public class ActualizarPiezaLogica : MonoBehaviour
{

    public GameObject piezaLogica;
    bool pulsado = false;

    private void FixedUpdate()
    {
        if (pulsado == true && Input.GetMouseButton(0) == false)
        {

            if (GetComponent<AudioSource>()!=null && GetComponent<AudioSource>().clip != null)
            {
                GetComponent<AudioSource>().Play();
            }
            Camera.main.GetComponent<CrearLogicas>().CambiarPieza();
            pulsado = false;
            GetComponentInChildren<Animator>().SetBool("desaparecer", false);
        }
    }

    void OnTouchDown()
    {
        pulsado = true;
        GetComponentInChildren<Animator>().SetBool("desaparecer", true);
    }
}
