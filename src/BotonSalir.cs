/*
 * Opens the pause menu: activates it, hides the game interface and clears the "esconder" flag so
 * the menu animates into view.
 */
using UnityEngine;

public class BotonSalir : MonoBehaviour
{
    public GameObject _pausa;
    public GameObject _interfaz;

    public void MostrarMenuPausa()
    {
        _pausa.SetActive(true);
        _interfaz.SetActive(false);
        _pausa.GetComponentInChildren<Animator>().SetBool("esconder", false);
    }
}
