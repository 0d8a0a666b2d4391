/*
 * Back button for the Portada scene that steps the menu one panel back, judged from where the
 * panels currently sit. Pulsar reads exact panel positions to tell the screen: levels go back to
 * sections, sections go back to the central part, and anything else returns to the cover.
 * OnTouchDown instead reloads the Portada scene outright.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BotonPortada : MonoBehaviour
{
    public GameObject TutorialBloqueo;

    public void Pulsar()
    {
        // Outside the Portada scene Pulsar does nothing.
        if (SceneManager.GetActiveScene().name=="Portada")
        {
            // ParteCentral at (0,-20,0) with Secciones at (0,20,0) means the levels panel is
            // showing. Unity's Vector3 == tolerates only tiny differences, so a panel still moving
            // under iTween does not match until it arrives.
            if (Interfaz.CentroInterfaz().ParteCentral.transform.position == new Vector3(0f, -20f, 0f) && Interfaz.CentroInterfaz().Secciones.transform.position==new Vector3(0f,20f,0f))
            {
                // While the lock tutorial is visible, the press is ignored.
                if (TutorialBloqueo.GetComponent<TutorialBloqueo>().Visible())
                {
                   
                }
                else
                {
                    iTween.MoveTo(Interfaz.CentroInterfaz().Niveles, new Vector3(60f, 0f, 0f), 2f);
                    iTween.MoveTo(Interfaz.CentroInterfaz().Secciones, new Vector3(0f, 0f, 0f), 2f);
                    Interfaz.CentroInterfaz().UsarBotonPortada();
                    Interfaz.CentroInterfaz().Secciones.GetComponent<Secciones>().Iniciar();
                    Interfaz.CentroInterfaz().Niveles.GetComponent<Niveles>().DesactivarTodoInversa();
                }
            }
            else if (Interfaz.CentroInterfaz().ParteCentral.transform.position == new Vector3(0f, -20f, 0f))
            {
                iTween.MoveTo(Interfaz.CentroInterfaz().ParteCentral, new Vector3(0f, 0f, 0f), 1f);
                iTween.MoveTo(Interfaz.CentroInterfaz().Secciones, new Vector3(40f, 0f, 0f), 1f);
                Interfaz.CentroInterfaz().UsarBotonPortada();
                Interfaz.CentroInterfaz().ParteCentral.GetComponent<ParteCentral>().Iniciar();
                Interfaz.CentroInterfaz().Secciones.GetComponent<Secciones>().DesactivarTodo();
            }
            else
            {
                Interfaz.CentroInterfaz().ParteCentral.GetComponent<ParteCentral>().Desactivar();
                MoverAPortada();
            }
        }

    }

    void OnTouchDown()
    {
        SceneManager.LoadScene("Portada");
    }

    void MoverAPortada()
    {
        Interfaz.CentroInterfaz().Portada.GetComponent<Portada>().Iniciar();
        iTween.MoveTo(Interfaz.CentroInterfaz().ParteCentral, new Vector3(20f, 0f, 0f), 1f);
        iTween.MoveTo(Interfaz.CentroInterfaz().Portada, new Vector3(0f, 0f, 0f), 1f);
        Interfaz.CentroInterfaz().BotonPortada.SetActive(false);
    }
}
