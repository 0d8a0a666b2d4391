/*
 * Flips the handwriting font setting on each touch, then asks every Formato under the main camera
 * to refresh so the text on screen switches font at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BotonFuente : MonoBehaviour
{
    public void OnTouchDown()
    {
        Check();
    }

    public void Check()
    {
        gameObject.SetActive(false);
        gameObject.SetActive(true);

        if (DatosJuego.CentroDatos().CaligrafiaActiva() == false)
        {
            DatosJuego.CentroDatos().ActivarCaligrafia();
        }
        else
        {
            DatosJuego.CentroDatos().DesactivarCaligrafia();
        }

        // GetComponentsInChildren skips inactive objects by default, so hidden Formato components
        // are not refreshed here.
        Formato[] formatos = Camera.main.GetComponentsInChildren<Formato>();
        for (int i = 0; i < formatos.Length; i++)
        {
            formatos[i].ActualizarFormato();
        }
    }
}
