/*
 * Restyles the text of a TextMeshPro or TextMeshProUGUI component from global settings read
 * through DatosJuego.CentroDatos(): upper case or sentence case, a red enlarged first letter (or
 * quoted letter), and one of two fonts loaded from Resources. The highlight markup it writes has a
 * fixed layout that the same methods later parse back, so running the steps again on the same text
 * can add or strip the highlight instead of nesting it. It also provides coroutines that reveal
 * the text letter by letter in random colours at a given position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Formato : MonoBehaviour
{
    /// <summary>
    /// Per-object opt-in: the highlight is added only when this and the global initials setting are
    /// both true, otherwise existing highlight markup is stripped.
    /// </summary>
    public bool InicialesDestacadasActivas;
    /// <summary>
    /// Selects the layout for text ending in a quoted letter, such as de "a", where the quoted
    /// letter is highlighted instead of the first character.
    /// </summary>
    public bool Letra;
    // Start is called before the first frame update
    void Start()
    {
        ActualizarFormato();
    }

    /// <summary>
    /// Only one component family is handled: if a TextMeshPro is present the UGUI branch is
    /// skipped. Case runs before highlighting because the sentence-case pass rebuilds leading
    /// markup in red, which the highlight pass then keeps or strips according to the settings.
    /// </summary>
    public void ActualizarFormato()
    {
        if (this.GetComponent<TextMeshPro>() != null){
            ActualizarMayusculas();
            ActualizarInicialesDestacadas();
            ActualizarFuente();
        }
        else if (this.GetComponent<TextMeshProUGUI>() != null){
            ActualizarMayusculasGUI();
            ActualizarInicialesDestacadasUGUI();
            ActualizarFuenteGUI();
        }
    }

    private void ActualizarInicialesDestacadas()
    {
        if(InicialesDestacadasActivas && DatosJuego.CentroDatos().InicialesDestacadasActivas())
        {
            
            string palabra = this.GetComponent<TextMeshPro>().text;
            if(palabra.Length > 0)
            {
                char caracter = palabra[0];
                // Text starting with '<' is read as markup written by this class,
                // <color=red><size=150%>X</size></color>rest: the letter sits two characters after
                // '%' (past "%>") and the rest follows the last '>', so the highlight is rebuilt
                // rather than wrapped twice.
                if (caracter == '<')
                {
                    int indice = palabra.IndexOf('%');
                    indice++;
                    indice++;

                    caracter = palabra[indice];

                    indice = palabra.LastIndexOf('>');
                    indice++;
                    string letras = palabra.Substring(indice);
                    palabra = "<color=red><size=150%>" + caracter +"</size></color>" + letras;
                    this.GetComponent<TextMeshPro>().text = palabra;
                }else if (Letra)
                {
                     if(palabra.Contains("<"))
                     {
                         int indice = palabra.IndexOf('<') - 1;
                         // indice is the quote just before the markup; the quoted letter is 23
                         // characters later, past that quote and the 22 characters of the two
                         // opening tags, and the text before the quote is kept.
                         string letras = palabra.Substring(0, indice) + "\"<color=red><size=150%>" + palabra[indice + 23] + "</size></color>\"";
                         
                         this.GetComponent<TextMeshPro>().text = letras;
                     }else
                     {
                        // Plain form: the last three characters are quote, letter, quote, so de
                        // "a" becomes de "<color=red><size=150%>a</size></color>".
                        string prefijo = palabra.Substring(0, palabra.Length-3);
                        palabra = prefijo + "\"<color=red><size=150%>" + palabra[palabra.Length-2] + "</size></color>\"";
                        this.GetComponent<TextMeshPro>().text = palabra;
                     }
                     
                }else
                {
                    // Otherwise the first character is wrapped, so Casa becomes
                    // <color=red><size=150%>C</size></color>asa.
                    string letras = palabra.Substring(1, palabra.Length-1);
                    palabra = "<color=red><size=150%>" + caracter +"</size></color>" + letras;
                    this.GetComponent<TextMeshPro>().text = palabra;
                }
            }
        }else{
            // Highlight off: existing markup is removed and the letter is joined back to the rest,
            // so the wrapped Casa returns to Casa; text without markup is not changed.
            string palabra = this.GetComponent<TextMeshPro>().text;
            if(palabra.Length > 0)
            {
                char caracter = palabra[0];
                if (caracter == '<')
                {
                    int indice = palabra.IndexOf('%');
                    indice++;
                    indice++;

                    caracter = palabra[indice];

                    indice = palabra.LastIndexOf('>');
                    indice++;
                    string letras = palabra.Substring(indice);
                    palabra = caracter + letras;
                    this.GetComponent<TextMeshPro>().text = palabra;
                }else if (Letra)
                {
                     if(palabra.Contains("<"))
                     {
                         int indice = palabra.IndexOf('<') - 1;
                         // Strips the tags around the quoted letter but keeps the quotes, turning
                         // the highlighted form back into de "a".
                         string letras = palabra.Substring(0, indice) + "\"" + palabra[indice + 23] + "\"";
                         this.GetComponent<TextMeshPro>().text = letras;
                     }
                     
                }
            }
        }
    }

    /// <summary>
    /// Same parsing as the TextMeshPro version, but Letra is not consulted here, so any text not
    /// starting with '&lt;' gets its first character highlighted.
    /// </summary>
    private void ActualizarInicialesDestacadasUGUI()
    {
        if(InicialesDestacadasActivas && DatosJuego.CentroDatos().InicialesDestacadasActivas())
        {
            
            string palabra = this.GetComponent<TextMeshProUGUI>().text;
            if(palabra.Length > 0)
            {
                char caracter = palabra[0];
                if (caracter == '<')
                {
                    int indice = palabra.IndexOf('%');
                    indice++;
                    indice++;

                    caracter = palabra[indice];

                    indice = palabra.LastIndexOf('>');
                    indice++;
                    string letras = palabra.Substring(indice);
                    palabra = "<color=red><size=150%>" + caracter +"</size></color>" + letras;
                    this.GetComponent<TextMeshProUGUI>().text = palabra;
                }else
                {
                    string letras = palabra.Substring(1, palabra.Length-1);
                    palabra = "<color=red><size=150%>" + caracter +"</size></color>" + letras;
                    this.GetComponent<TextMeshProUGUI>().text = palabra;
                }
            }
        }else{
            string palabra = this.GetComponent<TextMeshProUGUI>().text;
            if(palabra.Length > 0)
            {
                char caracter = palabra[0];
                if (caracter == '<')
                {
                    int indice = palabra.IndexOf('%');
                    indice++;
                    indice++;

                    caracter = palabra[indice];

                    indice = palabra.LastIndexOf('>');
                    indice++;
                    string letras = palabra.Substring(indice);
                    palabra = caracter + letras;
                    this.GetComponent<TextMeshProUGUI>().text = palabra;
                }
            }
        }
    }

    private void ActualizarMayusculas()
    {

        // Upper-case mode upper-cases the whole string, markup included.
        if (DatosJuego.CentroDatos().MayusculasActivas())
        {
            string palabra = this.GetComponent<TextMeshPro>().text.ToUpper();
            this.GetComponent<TextMeshPro>().text = palabra;
        }
        else
        {
            // Otherwise the text becomes sentence case, first letter upper and the rest lower, so
            // cASA gives Casa; empty text is left as is.
            string palabra = this.GetComponent<TextMeshPro>().text;
            if (palabra.Length == 0)
                return;
            char letra = palabra[0];
            if (letra == '<')
            {
                // Leading markup is rebuilt in red around the upper-cased letter whatever the
                // highlight settings, leaving the highlight pass to keep or strip it; markup
                // upper-cased by the other mode still parses, since only '%' and '>' are searched.
                int indice = palabra.IndexOf('%');
                indice++;
                indice++;

                letra = palabra[indice];

                indice = palabra.LastIndexOf('>');
                indice++;
                string letras = palabra.Substring(indice);
              palabra = "<color=red><size=150%>" + letra.ToString().ToUpper() + "</size></color>" + letras.ToLower(); 
                this.GetComponent<TextMeshPro>().text = palabra; 
            }
            else
            {
                string inicial = letra.ToString().ToUpper();
                string letras = palabra.Substring(1).ToLower();
                palabra = inicial + letras;
                this.GetComponent<TextMeshPro>().text = palabra;
            }
        }
    }

    private void ActualizarMayusculasGUI()
    {
        // Same rules as ActualizarMayusculas, applied to the UGUI component.
        if (DatosJuego.CentroDatos().MayusculasActivas())
        {
            string palabra = this.GetComponent<TextMeshProUGUI>().text.ToUpper();
            this.GetComponent<TextMeshProUGUI>().text = palabra;
        }
        else
        {
            string palabra = this.GetComponent<TextMeshProUGUI>().text;
            if (palabra.Length == 0)
                return;
            char letra = palabra[0];
            if (letra == '<')
            {
                int indice = palabra.IndexOf('%');
                indice++;
                indice++;

                letra = palabra[indice];

                indice = palabra.LastIndexOf('>');
                indice++;
                string letras = palabra.Substring(indice);
              palabra = "<color=red><size=150%>" + letra.ToString().ToUpper() + "</size></color>" + letras.ToLower(); 
                this.GetComponent<TextMeshProUGUI>().text = palabra; 
            }
            else
            {
                string inicial = letra.ToString().ToUpper();
                string letras = palabra.Substring(1).ToLower();
                palabra = inicial + letras;
                this.GetComponent<TextMeshProUGUI>().text = palabra;
            }
        }
    }

    private void ActualizarFuente()
    {
        // The font is loaded by Resources path on every call; the as cast yields null if the
        // loaded asset is not a TMP_FontAsset.
        if(DatosJuego.CentroDatos().CaligrafiaActiva())
        {
            this.GetComponent<TextMeshPro>().font = Resources.Load("Fuentes/Escolar_G SDF") as TMP_FontAsset;
        }else{
            this.GetComponent<TextMeshPro>().font = Resources.Load("Fuentes/comic SDF") as TMP_FontAsset;
        }
    }

     private void ActualizarFuenteGUI()
    {
        if(DatosJuego.CentroDatos().CaligrafiaActiva())
        {
            this.GetComponent<TextMeshProUGUI>().font = Resources.Load("Fuentes/Escolar_G SDF") as TMP_FontAsset;
        }else{
            this.GetComponent<TextMeshProUGUI>().font = Resources.Load("Fuentes/comic SDF") as TMP_FontAsset;
        }
    }

    /// <summary>
    /// Both entry points run a coroutine on this MonoBehaviour, so deactivating or destroying this
    /// GameObject ends the animation early.
    /// </summary>
    public void AnimarLetras(Vector3 pos)
    {
        StartCoroutine(Animar(pos));
    }

    public void AnimarLetrasSinQuitar(Vector3 pos)
    {
        StartCoroutine(AnimarSinQuitar(pos));
    }
    /// <summary>
    /// Reads the text through the TextMeshPro component, so this expects the world-space component
    /// rather than the UGUI one.
    /// </summary>
    IEnumerator Animar(Vector3 pos) {

		TMPro.TMP_Text m_textMeshPro;
		m_textMeshPro = gameObject.GetComponent<TMPro.TMP_Text>();
		m_textMeshPro.text = gameObject.GetComponent<TextMeshPro>().text;
		m_textMeshPro.enableWordWrapping = true;
		// Force the mesh to update to get accurate information.
		m_textMeshPro.ForceMeshUpdate();

		// characterCount after the forced update drives the reveal: maxVisibleCharacters climbs
		// from 0 to that count one step per 0.1 s, so 5 characters take six steps, about 0.6 s,
		// each in a random colour whose channels run 0 to 254 because the integer Random.Range
		// excludes its upper bound.
		int caracteresVisibles = m_textMeshPro.textInfo.characterCount;
		int contador = 0;
        gameObject.transform.position = pos;
		while (contador <= caracteresVisibles)
		{
            // The position is reapplied every step so the text stays at pos while it animates.
            gameObject.transform.position = pos;
			m_textMeshPro.maxVisibleCharacters = contador;
			m_textMeshPro.color = new Color32((byte)Random.Range(0, 255), (byte)Random.Range(0, 255), (byte)Random.Range(0, 255), 255); 
			yield return new WaitForSeconds(0.1f);
			contador += 1;
		}
		m_textMeshPro.color = new Color(255,255,255,255);

		contador = 0;
		// Holds the finished text for 20 more ticks, about 2 s, still pinned at pos.
		while (contador<20)
		{
			yield return new WaitForSeconds(0.1f);
			gameObject.transform.position = pos;
			contador += 1;
		}

        // Then moves the object to (0, -20, 1), where it is left.
        gameObject.transform.position = new Vector3(0, -20f, 1f);
	}

    /// <summary>
    /// Same reveal as Animar, but the text stays at pos afterwards with no hold or move.
    /// </summary>
    IEnumerator AnimarSinQuitar(Vector3 pos) {

		TMPro.TMP_Text m_textMeshPro;
		m_textMeshPro = gameObject.GetComponent<TMPro.TMP_Text>();
		m_textMeshPro.text = gameObject.GetComponent<TextMeshPro>().text;
		m_textMeshPro.enableWordWrapping = true;
		// Force the mesh to update to get accurate information.
		m_textMeshPro.ForceMeshUpdate();

		int caracteresVisibles = m_textMeshPro.textInfo.characterCount;
		int contador = 0;
        gameObject.transform.position = pos;
		while (contador <= caracteresVisibles)
		{
            gameObject.transform.position = pos;
			m_textMeshPro.maxVisibleCharacters = contador;
			m_textMeshPro.color = new Color32((byte)Random.Range(0, 255), (byte)Random.Range(0, 255), (byte)Random.Range(0, 255), 255); 
			yield return new WaitForSeconds(0.1f);
			contador += 1;
		}
		m_textMeshPro.color = new Color(255,255,255,255);
	}
}
