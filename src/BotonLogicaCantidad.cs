/*
 * Answer button for the logic games, active only while CrearLogicas.Nivel is 4 or 5. On touch it
 * compares its own TextMeshPro text with the current piece's solution. A correct answer marks the
 * button, updates the score, speaks the number and moves to the next piece. A wrong answer marks a
 * cancel and resets the same piece. Both outcomes block touch input for 2 seconds so the feedback
 * finishes before another tap; any other level ignores the touch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class BotonLogicaCantidad : MonoBehaviour
{
    /// <summary>
    /// Number this button stands for. PlaySonido uses it to pick the 1 to 9 voice clip, and level 5
    /// passes it to PonerNombreActualNivel5; the answer check itself uses the displayed text, not
    /// this field.
    /// </summary>
    public int cantidad;

    void OnTouchDown()
    {    
        if (Camera.main.GetComponent<CrearLogicas>().Nivel == 4)
        {
            // The match is a string comparison of the solution's ToString with the label, so the
            // label must hold exactly those digits: solution 3 matches "3" but not " 3".
            if (Camera.main.GetComponent<CrearLogicas>().PiezaActual.GetComponent<PiezaLogicaCantidad>().solucion.ToString() == GetComponent<TextMeshPro>().text)
            {
                DatosJuego.CentroDatos().PonerCheckSinSonido(this.gameObject);
                Camera.main.GetComponent<CrearLogicas>().ActualizarMarcador();
                PlaySonido();
                // Further taps are blocked for 2 seconds before the next piece is requested, so
                // the check mark and voice are not cut short.
                Camera.main.GetComponent<OnTouch>().BloquearToque(2f);
                Camera.main.GetComponent<CrearLogicas>().SiguienteCantidad();

            }
            else
            {
                DatosJuego.CentroDatos().PonerCancel(this.gameObject);
                Camera.main.GetComponent<OnTouch>().BloquearToque(2f);
                // On a wrong answer the piece is reset, not replaced, so the player retries the
                // same question.
                Camera.main.GetComponent<CrearLogicas>().PiezaActual.GetComponent<PiezaLogicaCantidad>().Reiniciar();


            }
        }
        else if (Camera.main.GetComponent<CrearLogicas>().Nivel == 5)
        {
            if (Camera.main.GetComponent<CrearLogicas>().PiezaActual.GetComponent<PiezaLogicaSuma>().solucion.ToString() == GetComponent<TextMeshPro>().text)
            {
                // The name is set and the results are shown before SiguienteSuma replaces the
                // piece, while PiezaActual still refers to the answered one.
                Camera.main.GetComponent<CrearLogicas>().PonerNombreActualNivel5(cantidad);
                DatosJuego.CentroDatos().PonerCheckSinSonido(this.gameObject);
                Camera.main.GetComponent<CrearLogicas>().ActualizarMarcador();
                PlaySonido();
                Camera.main.GetComponent<CrearLogicas>().PiezaActual.GetComponent<PiezaLogicaSuma>().MostrarResultados();

                Camera.main.GetComponent<OnTouch>().BloquearToque(2f);
                Camera.main.GetComponent<CrearLogicas>().SiguienteSuma();
            }
            else
            {
                DatosJuego.CentroDatos().PonerCancel(this.gameObject);
                // Besides the pressed button, the piece's Interrogante object also gets the cancel
                // mark.
                DatosJuego.CentroDatos().PonerCancel(Camera.main.GetComponent<CrearLogicas>().PiezaActual.GetComponent<PiezaLogicaSuma>().Interrogante);

                Camera.main.GetComponent<OnTouch>().BloquearToque(2f);
                Camera.main.GetComponent<CrearLogicas>().PiezaActual.GetComponent<PiezaLogicaSuma>().Reiniciar();
                
            }
        }
    }

    /// <summary>
    /// Builds a Resources path from the language folder and a number word. For example, Catalan
    /// with cantidad 4 loads "Voces/Numeros/catalan/cuatro_catalan".
    /// </summary>
    void PlaySonido()
    {
        string idioma = string.Empty;
        if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.SPANISH)
        {
            idioma = "castellano";
        }
        else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.CATALAN)
        {
            idioma = "catalan";
        }
        else if (DatosJuego.CentroDatos().Idioma == IdiomaJuego.ENGLISH)
        {
            idioma = "ingles";
        }

        // Values outside 1 to 9 load nothing and leave whatever clip the AudioSource already had.
        if (cantidad == 1)
        {
            GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/" + idioma + "/uno_" + idioma) as AudioClip;
        }
        else if (cantidad == 2)
        {
            GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/" + idioma + "/dos_" + idioma) as AudioClip;
        }
        else if (cantidad == 3)
        {
            GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/" + idioma + "/tres_" + idioma) as AudioClip;
        }
        else if (cantidad == 4)
        {
            GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/" + idioma + "/cuatro_" + idioma) as AudioClip;
        }
        else if (cantidad == 5)
        {
            GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/" + idioma + "/cinco_" + idioma) as AudioClip;
        }
        else if (cantidad == 6)
        {
            GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/" + idioma + "/seis_" + idioma) as AudioClip;
        }
        else if (cantidad == 7)
        {
            GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/" + idioma + "/siete_" + idioma) as AudioClip;
        }
        else if (cantidad == 8)
        {
            GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/" + idioma + "/ocho_" + idioma) as AudioClip;
        }
        else if (cantidad == 9)
        {
            GetComponent<AudioSource>().clip = Resources.Load("Voces/Numeros/" + idioma + "/nueve_" + idioma) as AudioClip;
        }

        // Resources.Load returns null for a missing path, and the as-cast gives null for a
        // non-AudioClip, so in those cases nothing is played.
        if (GetComponent<AudioSource>().clip != null)
        {
            GetComponent<AudioSource>().Play();
        }
    }

}
