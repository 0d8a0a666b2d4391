/*
 * Level-select button. ActualizarBloqueo shows either the level number or a padlock by comparing
 * nivel with the highest unlocked level from DatosJuego, and keeps a hidden highlight effect only
 * on that exact level. On touch it stores the chosen level, then either shows the lock tutorial or
 * loads the scene for the current game type.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BotonNivel : MonoBehaviour
{
    public int nivel;
    public GameObject boton;
    public GameObject candado;
    public GameObject texto;
    public GameObject bloqueo;
    GameObject efecto;
    public int NivelActual=1;


    void Start()
    {
             
    }

    /// <summary>
    /// A level is open when nivel is at most NivelBloqueo. With NivelBloqueo 3, levels 1 to 3 show
    /// their text, while 4 and above show the padlock and boton.
    /// </summary>
    public void ActualizarBloqueo()
    {
        int nivelBloqueo = DatosJuego.CentroDatos().NivelBloqueo();

        if (nivel <= nivelBloqueo)
        {
            texto.SetActive(true);
            candado.SetActive(false);
            boton.SetActive(false);
        }
        else
        {
            texto.SetActive(false);
            candado.SetActive(true);
            boton.SetActive(true);
        }


        // Any earlier effect is destroyed first, so repeated refreshes do not stack copies.
        if (efecto != null)
        {
            Destroy(efecto.gameObject);
        }
        if (nivelBloqueo == nivel)
        {
            CrearEfecto();
        }


    }

    void CrearEfecto()
    {
        efecto = Instantiate(Resources.Load("Efectos/EfectoLevelActual") as GameObject, transform.position, Quaternion.identity);
        efecto.transform.parent = transform;
        // The effect is created inactive and appears only when ActivarEfecto is called.
        efecto.SetActive(false);
    }

    void OnTouchDown()
    {
        // The level is stored even when it turns out to be locked, because this happens before the
        // lock check.
        DatosJuego.CentroDatos().EstablecerNivelActual(nivel);
        if (nivel > DatosJuego.CentroDatos().NivelBloqueo())
        {
            bloqueo.GetComponent<TutorialBloqueo>().Activar();
        }
        else
        {
            if (DatosJuego.CentroDatos().getTipoJuego() == TipoJuego.PUZZLE)
            {
                // In the PUZZLE game, levels 4 and 5 load the Tutorial1 scene instead of Puzzles.
                if (nivel == 5 || nivel == 4)
                {
                    SceneManager.LoadScene("Tutorial1");
                }
                else
                {
                    SceneManager.LoadScene("Puzzles");
                }

            }
            else if (DatosJuego.CentroDatos().getTipoJuego() == TipoJuego.MEMORIA)
            {
                SceneManager.LoadScene("Memorias");
            }
            else if (DatosJuego.CentroDatos().getTipoJuego() == TipoJuego.LOGICA)
            {
                SceneManager.LoadScene("Logicas");
            }
        }
    }

    public void ActivarEfecto()
    {
        if (efecto != null)
        {
            efecto.SetActive(true);
        }


    }

}
