/*
 * On touch, disables the play button's circle collider when both exist, then enables this object's
 * Animator and clears its "cerrar" flag so the panel animates open.
 */
using UnityEngine;

public class AbrirAjustes : MonoBehaviour
{
    public GameObject BotonPlay;

    void OnTouchDown()
    {
        if (BotonPlay!=null && BotonPlay.GetComponent<CircleCollider2D>()!=null)
        {
            BotonPlay.GetComponent<CircleCollider2D>().enabled = false;
        }


        GetComponent<Animator>().enabled = true;
        gameObject.GetComponent<Animator>().SetBool("cerrar", false);
    }
}
