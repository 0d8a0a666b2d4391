using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    // La escena Puzzles: la cámara con CrearPuzzle, el marcador, la pausa, el botón ABC, los
    // deslizadores de girar y escalar, el panel de niveles, y los tres prefabs de pieza (una, dos y
    // tres partes) que CrearPuzzle copia. Y la escena Tutorial1, que lleva a Puzzles al tocarla.
    public static class EscenaPuzzles
    {
        public static void Construir()
        {
            GameObject camara = PartesJuego.Camara(out GameObject interfaz);
            CrearPuzzle crear = camara.AddComponent<CrearPuzzle>();

            crear.Marcador = PartesJuego.Marcador("Marcador", interfaz, -7.5f, 4.2f);
            crear.Nombre = PartesJuego.Nombre(interfaz);
            crear.LetrasNivelSuperado = PartesJuego.NivelSuperado(interfaz);
            crear.ABC = BotonABC(interfaz);

            // Los deslizadores de los niveles 4 (girar) y 5 (escalar): CrearPuzzle los enseña
            GameObject giro = Escenas.Objeto("DeslizadorGiro", interfaz, 0f, -4.3f, 1f);
            Slider sg = giro.AddComponent<Slider>();
            sg.maxValue = 360f;
            GirarPieza gp = giro.AddComponent<GirarPieza>();
            gp.Deslizador = giro;
            Escenas.Manejador(giro, gp.Girar);
            giro.SetActive(false);
            crear.DeslizadorGiro = giro;

            GameObject escala = Escenas.Objeto("DeslizadorEscala", interfaz, 0f, -4.3f, 1f);
            Slider se = escala.AddComponent<Slider>();
            se.minValue = 0.15f;
            se.maxValue = 1.2f;
            EscalarPieza ep = escala.AddComponent<EscalarPieza>();
            ep.Deslizador = escala;
            Escenas.Manejador(escala, ep.Escalar);
            escala.SetActive(false);
            crear.DeslizadorEscala = escala;

            // Los niveles esperan fuera de la pantalla hasta que se supera el nivel o se piden en la pausa
            crear.Niveles = PartesJuego.PanelNiveles(interfaz, new Vector3(30f, 0f, 1f), out GameObject bloqueo);
            crear.Ajustes = PartesJuego.Pausa(camara, interfaz, crear.Niveles, giro, escala);

            using (Engine.Assets())
            {
                crear.pieza_1PARTE = PiezaUnaParte();
                crear.pieza_2PARTES = PiezaVariasPartes(2);
                crear.pieza_3PARTES = PiezaVariasPartes(3);
            }
        }

        // El botón ABC: su rótulo (Letras) y la cruz que sale cuando los nombres están ocultos.
        static GameObject BotonABC(GameObject interfaz)
        {
            GameObject abc = Escenas.Objeto("ABC", interfaz, 5.5f, 4.2f, 1f);
            abc.AddComponent<TextMeshProUGUI>();
            BotonModificarFormateLetras boton = abc.AddComponent<BotonModificarFormateLetras>();
            boton.Letras = Escenas.Objeto("Letras", abc, 0f, 0f);
            boton.Letras.AddComponent<TextMeshProUGUI>().text = "ABC";
            boton.Cruz = Escenas.Objeto("Cruz", abc, 0f, 0f, -0.1f);
            Escenas.Imagen(boton.Cruz, "cruz");
            boton.Cruz.SetActive(false);
            Escenas.Manejador(abc, boton.ModificarFormato);
            return abc;
        }

        // El prefab de una parte: la pieza que se arrastra (Pieza1) y su silueta (Sombra1), con el
        // nombre debajo de la silueta.
        static GameObject PiezaUnaParte()
        {
            GameObject raiz = new GameObject("Pieza1Parte");
            PiezaSimple simple = raiz.AddComponent<PiezaSimple>();
            PiezaPuzzle parte = Parte(raiz, 1, out GameObject texto);
            simple.pieza1 = parte.gameObject;
            simple.imagen1 = parte.gameObject;
            simple.texto1 = texto;
            return raiz;
        }

        // El prefab de dos o tres partes: cada parte se arrastra con su imagen encima hasta su
        // silueta, que espera arriba en fila con su nombre debajo.
        static GameObject PiezaVariasPartes(int partes)
        {
            GameObject raiz = new GameObject("Pieza" + partes + "Partes");
            GameObject[] p = new GameObject[partes], imagenes = new GameObject[partes], textos = new GameObject[partes];
            for (int i = 0; i < partes; i++)
            {
                PiezaPuzzle parte = Parte(raiz, i + 1, out textos[i]);
                // Las siluetas, en fila en la parte de arriba, lejos de donde salen las partes
                float x = partes == 2 ? -1.5f + 3f * i : -1f + 3f * i;
                parte.PiezaNegra.transform.localPosition = new Vector3(x, 1.3f, 3f);
                p[i] = parte.gameObject;
                imagenes[i] = Escenas.Objeto("Imagen" + (i + 1), p[i], 0f, 0f, -0.1f);
                imagenes[i].AddComponent<SpriteRenderer>();
            }
            if (partes == 2)
            {
                PiezaDoble doble = raiz.AddComponent<PiezaDoble>();
                doble.Parte1 = p[0];
                doble.Parte2 = p[1];
                doble.ImagenParte1 = imagenes[0];
                doble.ImagenParte2 = imagenes[1];
                doble.Texto1 = textos[0];
                doble.Texto2 = textos[1];
            }
            else
            {
                PiezaTriple triple = raiz.AddComponent<PiezaTriple>();
                triple.Parte1 = p[0];
                triple.Parte2 = p[1];
                triple.Parte3 = p[2];
                triple.ImagenParte1 = imagenes[0];
                triple.ImagenParte2 = imagenes[1];
                triple.ImagenParte3 = imagenes[2];
                triple.Texto1 = textos[0];
                triple.Texto2 = textos[1];
                triple.Texto3 = textos[2];
            }
            return raiz;
        }

        // Una parte: la pieza PiezaN (se arrastra, suena al tocarla) y su silueta SombraN (dice el
        // nombre al colocar o tocar la pieza), las dos a media escala, y TextoN bajo la silueta.
        static PiezaPuzzle Parte(GameObject raiz, int n, out GameObject texto)
        {
            GameObject pieza = Escenas.Objeto("Pieza" + n, raiz, 0f, 0f, 1f);
            pieza.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            Escenas.Imagen(pieza, "parte_" + n);
            pieza.AddComponent<BoxCollider2D>().size = new Vector2(3f, 3f);
            Escenas.Efecto(pieza, null);
            PiezaPuzzle pp = pieza.AddComponent<PiezaPuzzle>();
            pp.Pieza = pieza;

            GameObject sombra = Escenas.Objeto("Sombra" + n, raiz, 0f, 0f, 3f);
            sombra.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            Escenas.Imagen(sombra, "silueta_" + n).color = Color.black;
            sombra.AddComponent<BoxCollider2D>().size = new Vector2(3f, 3f);
            Escenas.Efecto(sombra, null, false);
            sombra.AddComponent<PiezaSombra>();
            pp.PiezaNegra = sombra;

            texto = Escenas.Texto("Texto" + n, sombra, 0f, -4f, string.Empty).gameObject;
            texto.AddComponent<Formato>().InicialesDestacadasActivas = true;
            pp.Nombre = texto;
            return pp;
        }

        // Tutorial1: el dibujo de una pieza del tema con la animación del nivel; al tocarlo se
        // juega el nivel en Puzzles.
        public static void ConstruirTutorial()
        {
            GameObject camara = PartesJuego.Camara(out GameObject interfaz);
            GameObject tutorial = Escenas.Objeto("Tutorial1", interfaz, 0f, 0f, 1f);
            tutorial.AddComponent<BoxCollider2D>().size = new Vector2(18f, 10f);
            tutorial.AddComponent<Animator>();
            Tutorial1 t = tutorial.AddComponent<Tutorial1>();
            t.Tuto1 = true;
            t.Dibujo = Escenas.Objeto("Dibujo", tutorial, 0f, 0f, -0.1f);
            t.Dibujo.AddComponent<SpriteRenderer>();
        }
    }
}
