/*
 * Cycles the puzzle's letter display through six modes, one step per press. The modes cover
 * uppercase or mixed case, a red first letter or none, and piece names hidden. Start derives the
 * mode from the saved uppercase and highlighted-initial settings and shows a sample on the Letras
 * label. ModificarFormato advances the mode, writes the changed settings through DatosJuego and
 * CrearPuzzle, then refreshes every Formato in the current piece.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class BotonModificarFormateLetras : MonoBehaviour
{
    public GameObject Letras;
    public GameObject Cruz;
    /// <summary>
    /// Mode 0 is uppercase with a red initial, 1 mixed case with a red initial, 2 names hidden, 3
    /// plain uppercase, 4 plain mixed case and 5 names hidden again; Start only produces 0, 1, 3 or
    /// 4.
    /// </summary>
    int modo;

    private void Start()
    {
        ActualizarFuenteGUI();
        modo = 0;
        if (DatosJuego.CentroDatos().MayusculasActivas())
        {
            if (DatosJuego.CentroDatos().InicialesDestacadasActivas())
            {
                Letras.GetComponent<TextMeshProUGUI>().text = "<color=red>A</color>BC";
                modo = 0;
            }
            else
            {
                Letras.GetComponent<TextMeshProUGUI>().text = "ABC";
                modo = 3;

            }
        }
        else
        {
            if (DatosJuego.CentroDatos().InicialesDestacadasActivas())
            {
                Letras.GetComponent<TextMeshProUGUI>().text = "<color=red>A</color>bc";
                modo = 1;
            }
            else
            {
                Letras.GetComponent<TextMeshProUGUI>().text = "Abc";
                modo = 4;

            }
        }
    }

    /// <summary>
    /// Each mode changes only what differs from the mode before it, so the cycle relies on being
    /// walked in order. For example, mode 1 only turns uppercase off and depends on mode 0 having
    /// turned highlighting on.
    /// </summary>
    public void ModificarFormato()
    {
        modo++;
        if (modo==6)
        {
            modo = 0;
        }

        GameObject pieza = Camera.main.GetComponent<CrearPuzzle>().GetPiezaActual();

        // From mode 5 one press wraps to 0: names return, uppercase and highlighted initials are
        // switched on, and the cross hides.
        if (modo==0)
        {
            Letras.GetComponent<TextMeshProUGUI>().text = "<color=red>A</color>BC";
            Camera.main.GetComponent<CrearPuzzle>().ActivarNombres();
            DatosJuego.CentroDatos().ActivarMayusculas();
            DatosJuego.CentroDatos().ActivarInicialesDestacadas();
            Cruz.SetActive(false);
        }
        else if (modo == 1)
        {
            Letras.GetComponent<TextMeshProUGUI>().text = "<color=red>A</color>bc";
            DatosJuego.CentroDatos().DesactivarMayusculas();
        }
        else if (modo == 2)
        {
            // While names are hidden, the Cruz overlay is shown on top of the ABC sample.
            Letras.GetComponent<TextMeshProUGUI>().text = "ABC";
            Camera.main.GetComponent<CrearPuzzle>().DesactivarNombres();
            Cruz.SetActive(true);
        }
        else if (modo == 3)
        {
            Letras.GetComponent<TextMeshProUGUI>().text = "ABC";
            Camera.main.GetComponent<CrearPuzzle>().ActivarNombres();
            DatosJuego.CentroDatos().ActivarMayusculas();
            DatosJuego.CentroDatos().DesactivarInicialesDestacadas();
            Cruz.SetActive(false);
        }
        else if (modo == 4)
        {
            Letras.GetComponent<TextMeshProUGUI>().text = "Abc";
            DatosJuego.CentroDatos().DesactivarMayusculas();
        }
        else if (modo == 5)
        {
            // The label is left unchanged here, so it keeps the Abc set in mode 4.
            Camera.main.GetComponent<CrearPuzzle>().DesactivarNombres();
            Cruz.SetActive(true);
        }

        // Only Formato components under the current puzzle piece are refreshed, not the whole
        // camera hierarchy.
        Formato[] formatos = pieza.GetComponentsInChildren<Formato>();
        for (int i = 0; i < formatos.Length; i++)
        {
            formatos[i].ActualizarFormato();
        }
    }


    /// <summary>
    /// Picks the TMP font asset for this button's own text from the handwriting setting.
    /// </summary>
    void ActualizarFuenteGUI()
    {
        if (DatosJuego.CentroDatos().CaligrafiaActiva())
        {
            GetComponent<TextMeshProUGUI>().font = Resources.Load("Fuentes/Escolar_G SDF") as TMP_FontAsset;
        }
        else
        {
            GetComponent<TextMeshProUGUI>().font = Resources.Load("Fuentes/comic SDF") as TMP_FontAsset;
        }
    }

}
