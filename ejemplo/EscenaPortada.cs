/*
 * Builds the Portada scene in code. A camera root carries Interfaz, and four panels sit side by
 * side under it: the cover at x 0, the games at 20, the sections at 40 and the levels at 60. A
 * back button starts inactive. Each button gets its image, collider or Animator, effect and
 * behaviour component, and each component is given the objects it drives. Handlers registered with
 * Escenas.Manejador are what Comandos.Tocar and Ajustar call instead of simulating a click. The
 * last step hands the five panels to Interfaz.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ejemplo
{
    // La escena Portada: la portada, los juegos, las secciones, los niveles y los ajustes, todo bajo
    // la cámara, en las posiciones de las que parte BotonPortada.
    public static class EscenaPortada
    {
        public static void Construir()
        {
            // Escenas.Camara hands back the root through its out parameter, and every panel below
            // is parented to it.
            GameObject camara = Escenas.Camara(out GameObject raiz);
            Escenas.Efecto(camara, "musica", false);
            Interfaz interfaz = raiz.AddComponent<Interfaz>();
            // OnTouch gets the root object that holds the Interfaz component, not the component
            // itself.
            camara.AddComponent<OnTouch>().Interfaz = raiz;

            // La portada
            GameObject portada = Escenas.Objeto("Portada", raiz, 0f, 0f, 0f);
            Portada p = portada.AddComponent<Portada>();
            p._chica = Escenas.Objeto("Chica", portada, -5f, -1f);
            Escenas.Imagen(p._chica, "chica");
            p._chica.AddComponent<Animator>();
            p._flecha = Escenas.Objeto("Flecha", portada, 2f, 0f);
            Escenas.Imagen(p._flecha, "flecha");
            p._flecha.AddComponent<Animator>();
            // The three texts are Spanish, Catalan and English, the same order Juego receives them
            // in.
            p._titulo = Escenas.Rotulo("Titulo", portada, 0f, 3.5f, "Aprende jugando", "Aprèn jugant", "Learn by playing");
            p._titulo.AddComponent<Formato>();
            p._titulo.AddComponent<Animator>();
            p._botonPlay = Escenas.Objeto("Play", portada, 0f, 0f);
            Escenas.Imagen(p._botonPlay, "play");
            p._botonPlay.AddComponent<CircleCollider2D>().radius = 1f;
            p._botonPlay.AddComponent<Animator>();
            Escenas.Efecto(p._botonPlay, "boton");
            p._botonPlay.AddComponent<BotonPlay>();
            p._botonAjustes = Escenas.Boton("Ajustes", portada, -7.5f, -4f);
            // The Animator is disabled but still carries cerrar set to true. Comandos.Oculto
            // ignores cerrar on the object itself but honours it on a parent. So the Ajustes
            // button counts as visible, while the PanelAjustes built under it counts as hidden.
            Animator animAjustes = p._botonAjustes.GetComponent<Animator>();
            animAjustes.enabled = false;
            animAjustes.SetBool("cerrar", true);
            // AbrirAjustes is given the Play button, so opening the panel can act on it too.
            p._botonAjustes.AddComponent<AbrirAjustes>().BotonPlay = p._botonPlay;
            p._botonUsuarios = Escenas.Objeto("Usuarios", portada, 7.5f, -4f);
            Escenas.Imagen(p._botonUsuarios, "usuarios");
            p._botonUsuarios.AddComponent<Animator>().enabled = false;
            p._botonUsuarios.AddComponent<BotonCrear>();
            p._botonPiezas = Escenas.Objeto("PiezasBoton", portada, 5.5f, -4f);
            Escenas.Imagen(p._botonPiezas, "piezas");
            p._botonPiezas.AddComponent<Animator>();
            // Ajustes must run after the Ajustes button exists, because the panel is created as
            // its child.
            Ajustes(p._botonAjustes, p._botonPlay);

            // Los tres botones de abajo: Usuarios y PiezasBoton los esconden y los vuelven a mostrar
            BotonesInferiores inferiores = portada.AddComponent<BotonesInferiores>();
            inferiores._botonAjustes = p._botonAjustes;
            inferiores._botonUsuarios = p._botonUsuarios;
            inferiores._botonPiezas = p._botonPiezas;
            // Both buttons share one handler, so touching either of them through Comandos calls
            // Animar rather than pressing at the button's screen position.
            Escenas.Manejador(p._botonUsuarios, inferiores.Animar);
            Escenas.Manejador(p._botonPiezas, inferiores.Animar);

            // Los juegos
            GameObject central = Escenas.Objeto("ParteCentral", raiz, 20f, 0f, 0f);
            ParteCentral pc = central.AddComponent<ParteCentral>();
            // Each game sits at x -5, 0 or 5 inside ParteCentral, so on screen it ends up at 15,
            // 20 or 25.
            pc._botonPuzzles = Juego("Puzzles", central, -5f, TipoJuego.PUZZLE, "Puzles", "Trencaclosques", "Puzzles");
            pc._botonMemorias = Juego("Memorias", central, 0f, TipoJuego.MEMORIA, "Memoria", "Memòria", "Memory");
            pc._botonLogicas = Juego("Logicas", central, 5f, TipoJuego.LOGICA, "Lógica", "Lògica", "Logic");

            // Las secciones: dos páginas de seis temas, cada tema en su sitio
            GameObject secciones = Escenas.Objeto("Secciones", raiz, 40f, 0f, 0f);
            Secciones s = secciones.AddComponent<Secciones>();
            // The first page uses columns -6, -1 and 4, and the second uses -3.5, 1.5 and 6.5. The
            // two rows are at y 2 and -1.
            s._colores = Tema("Colores", secciones, -6f, 2f, TipoPiezas.COLORES);
            s._numeros = Tema("Numeros", secciones, -1f, 2f, TipoPiezas.NUMEROS);
            s._comidas = Tema("Comida", secciones, 4f, 2f, TipoPiezas.COMIDA);
            s._animales = Tema("Animales", secciones, -6f, -1f, TipoPiezas.ANIMALES);
            s._formas = Tema("Formas", secciones, -1f, -1f, TipoPiezas.FORMAS);
            s._letras = Tema("Letras", secciones, 4f, -1f, TipoPiezas.LETRAS);
            s._transporte = Tema("Transporte", secciones, -3.5f, 2f, TipoPiezas.TRANSPORTE);
            s._ropa = Tema("Ropa", secciones, 1.5f, 2f, TipoPiezas.ROPA);
            s._colegio = Tema("Colegio", secciones, 6.5f, 2f, TipoPiezas.COLEGIO);
            s._casa = Tema("Casa", secciones, -3.5f, -1f, TipoPiezas.CASA);
            s._cuerpo = Tema("Cuerpo", secciones, 1.5f, -1f, TipoPiezas.INSTRUMENTOS);
            s._naturaleza = Tema("Naturaleza", secciones, 6.5f, -1f, TipoPiezas.NATURALEZA);
            s._ParteSup = Escenas.Texto("Pagina", secciones, 0f, 4f, "1/2").gameObject;
            // With desaparecer set, Comandos.Ver lists the page label as hidden until something
            // clears that flag.
            s._ParteSup.AddComponent<Animator>().SetBool("desaparecer", true);
            s._izq = Escenas.Boton("FlechaIzquierda", secciones, -8f, -3.5f);
            // The left arrow gets CambiarSecciones and the right arrow gets CambiarSeccionesDos.
            s._izq.AddComponent<CambiarSecciones>();
            s._der = Escenas.Boton("FlechaDerecha", secciones, 8f, -3.5f);
            s._der.AddComponent<CambiarSeccionesDos>();

            // Los niveles, con su aviso de bloqueo
            GameObject niveles = PartesJuego.PanelNiveles(raiz, new Vector3(60f, 0f, 0f), out GameObject bloqueo);

            // El botón de volver atrás
            GameObject volver = Escenas.Objeto("Volver", raiz, -8f, 4f);
            Escenas.Imagen(volver, "volver");
            BotonPortada bp = volver.AddComponent<BotonPortada>();
            // The back button shares the lock notice from the levels panel built just above.
            bp.TutorialBloqueo = bloqueo;
            Escenas.Manejador(volver, bp.Pulsar);
            // While inactive, Comandos.Buscar cannot find the button, because it only matches
            // objects that are active in the hierarchy.
            volver.SetActive(false);

            // Interfaz receives the panels only after they are fully built.
            interfaz.Portada = portada;
            interfaz.ParteCentral = central;
            interfaz.Secciones = secciones;
            interfaz.Niveles = niveles;
            interfaz.BotonPortada = volver;
        }

        static GameObject Juego(string nombre, GameObject padre, float x, TipoJuego tipo, string es, string ca, string en)
        {
            // Every game button starts with desaparecer set, so Comandos.Oculto treats it as
            // hidden and refuses to touch it until the flag is cleared.
            GameObject boton = Escenas.Boton(nombre, padre, x, 0f, 0f, 3f);
            boton.GetComponent<Animator>().SetBool("desaparecer", true);
            Escenas.Efecto(boton, "boton");
            boton.AddComponent<BotonJuego>().tipo = tipo;
            // The label hangs 2 units below its button and inherits the button's hidden state
            // through Oculto's parent walk.
            Escenas.Rotulo("Texto" + nombre, boton, 0f, -2f, es, ca, en).AddComponent<Formato>();
            return boton;
        }

        static GameObject Tema(string nombre, GameObject padre, float x, float y, TipoPiezas tipo)
        {
            // A topic button is a plain button hidden through desaparecer. Its BotonNiveles
            // records which topic it opens.
            GameObject boton = Escenas.Boton(nombre, padre, x, y);
            boton.GetComponent<Animator>().SetBool("desaparecer", true);
            Escenas.Efecto(boton, "boton");
            boton.AddComponent<BotonNiveles>().tipo = tipo;
            return boton;
        }

        // El panel de ajustes cuelga del botón que lo abre: se ve cuando su Animator no dice cerrar.
        static void Ajustes(GameObject botonAjustes, GameObject play)
        {
            // El panel queda en el centro de la pantalla
            GameObject panel = Escenas.Objeto("PanelAjustes", botonAjustes, 7.5f, 4f, -2f);
            // Closing needs both the Ajustes button and Play, matching what AbrirAjustes was
            // given.
            CerrarAjustes cerrar = Escenas.Boton("CerrarAjustes", panel, 7.5f, 3.5f).AddComponent<CerrarAjustes>();
            cerrar.BotonAjustes = botonAjustes;
            cerrar.BotonPlay = play;

            GameObject bandera = Escenas.Objeto("Bandera", panel, -3f, 2f);
            bandera.AddComponent<Image>();
            GameObject idioma = Escenas.Objeto("DeslizadorIdioma", panel, 0f, 2f);
            // The range 0 to 2 goes with the three flag sprites passed below. Comandos.Ajustar
            // writes the value and then calls CambiarIdioma.
            idioma.AddComponent<Slider>().maxValue = 2f;
            CambioIdioma ci = idioma.AddComponent<CambioIdioma>();
            ci.Deslizador = idioma;
            ci.Bandera = bandera;
            ci.ImagenSpanish = Escenas.Dibujo("bandera_es");
            ci.ImagenCatalan = Escenas.Dibujo("bandera_ca");
            ci.ImagenEnglish = Escenas.Dibujo("bandera_en");
            ci.TextoIdioma = Escenas.Rotulo("TextoIdioma", panel, -5f, 2f, "Idioma", "Idioma", "Language");
            ci.TextoVolumen = Escenas.Rotulo("TextoVolumen", panel, -5f, -1f, "Volumen", "Volum", "Volume");
            Escenas.Manejador(idioma, ci.CambiarIdioma);

            GameObject volumen = Escenas.Objeto("DeslizadorVolumen", panel, 0f, -1f);
            // The slider keeps Unity's default range of 0 to 1. Ajustar sets the value first, so
            // CambiarVolumen reads the new value.
            volumen.AddComponent<Slider>();
            CambioVolumen cv = volumen.AddComponent<CambioVolumen>();
            cv.Deslizador = volumen;
            Escenas.Manejador(volumen, cv.CambiarVolumen);

            GameObject casilla = Escenas.Objeto("Caligrafia", panel, 0f, -3.5f);
            // Ajustar turns the toggle on for any nonzero value and off for 0, then calls Check.
            casilla.AddComponent<Toggle>();
            Caligrafia cal = casilla.AddComponent<Caligrafia>();
            cal.toggle = casilla;
            Escenas.Manejador(casilla, cal.Check);

            GameObject sonido = Escenas.Boton("Sonido", panel, -3f, -2.5f);
            // At z -0.1 the cross is drawn in front of the Sonido button. BotonSonido receives it
            // to show or hide.
            GameObject cruz = Escenas.Objeto("Cruz", sonido, 0f, 0f, -0.1f);
            Escenas.Imagen(cruz, "cruz");
            sonido.AddComponent<BotonSonido>().cruz = cruz;
            Escenas.Boton("Fuente", panel, 3f, -2.5f).AddComponent<BotonFuente>();
        }
    }
}
