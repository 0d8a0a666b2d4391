using UnityEngine;

/// <summary>
/// Closes settings and restores the play button.
/// </summary>
public class CerrarAjustes : MonoBehaviour
{
    public GameObject BotonAjustes;
    public GameObject BotonPlay;
    // Start is called before the first frame update
    void Start()
    {

    }

     void Update()
    {
    }

    void OnTouchDown()
    {
        // Re-enables the collider that AbrirAjustes turned off.
        BotonPlay.GetComponent<CircleCollider2D>().enabled = true;
        BotonAjustes.gameObject.GetComponent<Animator>().SetBool("cerrar", true);
    }
}
