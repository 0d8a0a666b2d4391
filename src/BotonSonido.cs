/*
 * Mute toggle. Start reads the saved volume to set its state and cross icon. Each touch flips
 * between muted and full sound, saves the new volume and applies it to the scene.
 */
using UnityEngine;

public class BotonSonido : MonoBehaviour
{
    public GameObject cruz;
    bool HaySonido;

    // Start is called before the first frame update
    void Start()
    {
        // Only a volume of exactly 0 counts as muted; any other value, however small, starts as
        // sound on.
        if (DatosJuego.CentroDatos().Volumen == 0f)
        {
            HaySonido = false;
            cruz.SetActive(true);
        }
        else
        {
            HaySonido = true;
            cruz.SetActive(false);
        }

    }

    public void OnTouchDown()
    {
        if (HaySonido == true)
        {
            HaySonido = false;
            cruz.SetActive(true);
            gameObject.SetActive(false);
            gameObject.SetActive(true);
            DatosJuego.CentroDatos().CambiarVolumen(0f, 0f);
        }
        else if (HaySonido == false)
        {
            HaySonido = true;
            cruz.SetActive(false);
            gameObject.SetActive(false);
            gameObject.SetActive(true);
            // Unmuting always restores 1 and 0.5, not the volume that was set before muting.
            DatosJuego.CentroDatos().CambiarVolumen(1f, 0.5f);

        }
        DatosJuego.CentroDatos().ActualizarVolumenEscena();
    }
}
