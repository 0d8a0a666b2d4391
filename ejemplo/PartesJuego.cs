using TMPro;
using UnityEngine;

namespace Ejemplo
{
    // Las partes que comparten las escenas: el panel de niveles (también en la Portada), y en cada
    // juego la cámara, el marcador, los textos, el botón de pausa y el menú de pausa.
    public static class PartesJuego
    {
        // Los cinco niveles (botón, candado y número), su título y el aviso de nivel bloqueado.
        public static GameObject PanelNiveles(GameObject padre, Vector3 posicion, out GameObject bloqueo)
        {
            GameObject panel = Escenas.Objeto("Niveles", padre, posicion.x, posicion.y, posicion.z);
            Niveles niveles = panel.AddComponent<Niveles>();
            TutorialBloqueo tb = Escenas.Objeto("Bloqueo", panel, 0f, 0f, -1f).AddComponent<TutorialBloqueo>();
            BoxCollider2D tapa = tb.gameObject.AddComponent<BoxCollider2D>();
            tapa.size = new Vector2(17f, 9f);
            tapa.enabled = false;
            tb.dino = Escenas.Objeto("Dino", tb.gameObject, -4f, 0f, 0f);
            Escenas.Imagen(tb.dino, "dino");
            tb.dino.AddComponent<Animator>().SetBool("desaparecer", true);
            tb.bocadillo = Escenas.Rotulo("Bocadillo", tb.gameObject, 0f, 2f,
                "¡Supera el nivel anterior!", "Supera el nivell anterior!", "Pass the level before!");
            tb.bocadillo.AddComponent<Animator>().SetBool("desaparecer", true);
            tb.block = Escenas.Objeto("Block", tb.gameObject, 4f, 0f, 0f);
            Escenas.Imagen(tb.block, "candado_grande");
            tb.block.AddComponent<Animator>().SetBool("desaparecer", true);

            GameObject[] botones = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                float x = -6f + 3f * i;
                GameObject nivel = Escenas.Boton("Nivel" + (i + 1), panel, x, 0f);
                nivel.GetComponent<Animator>().SetBool("desaparecer", true);
                Escenas.Efecto(nivel, "boton");
                BotonNivel bn = nivel.AddComponent<BotonNivel>();
                bn.nivel = i + 1;
                bn.boton = Escenas.Objeto("Boton", nivel, 0f, -0.5f);
                Escenas.Imagen(bn.boton, "nivel_bloqueado");
                bn.candado = Escenas.Objeto("Candado", nivel, 0f, 0f);
                Escenas.Imagen(bn.candado, "candado");
                bn.texto = Escenas.Texto("Numero", nivel, 0f, 0f, (i + 1).ToString()).gameObject;
                bn.bloqueo = tb.gameObject;
                botones[i] = nivel;
            }
            niveles._nivel1 = tb.Lv1 = botones[0];
            niveles._nivel2 = tb.Lv2 = botones[1];
            niveles._nivel3 = tb.Lv3 = botones[2];
            niveles._nivel4 = tb.Lv4 = botones[3];
            niveles._nivel5 = tb.Lv5 = botones[4];
            niveles._titulo = tb.Titulo = Escenas.Rotulo("TituloNiveles", panel, 0f, 3.5f, "Niveles", "Nivells", "Levels");
            niveles._titulo.AddComponent<Animator>().SetBool("desaparecer", true);
            bloqueo = tb.gameObject;
            return panel;
        }

        // La cámara de un juego con su OnTouch, y la Interfaz bajo la que el juego pone sus piezas.
        public static GameObject Camara(out GameObject interfaz)
        {
            GameObject camara = Escenas.Camara(out interfaz);
            camara.AddComponent<OnTouch>().Interfaz = interfaz;
            return camara;
        }

        public static GameObject Marcador(string nombre, GameObject padre, float x, float y)
        {
            GameObject marcador = Escenas.Objeto(nombre, padre, x, y, 1f);
            marcador.AddComponent<TextMeshProUGUI>().text = "0/0";
            return marcador;
        }

        // El nombre de la pieza actual, que entra desde abajo.
        public static GameObject Nombre(GameObject padre)
        {
            GameObject nombre = Escenas.Texto("Nombre", padre, 0f, -20f, string.Empty, 1f).gameObject;
            nombre.AddComponent<Formato>().InicialesDestacadasActivas = true;
            return nombre;
        }

        // El texto de nivel superado, con su sonido.
        public static GameObject NivelSuperado(GameObject padre)
        {
            GameObject letras = Escenas.Rotulo("LetrasNivelSuperado", padre, 0f, 20f, "¡Muy bien!", "Molt bé!", "Well done!", 1f);
            letras.AddComponent<Formato>();
            letras.AddComponent<AudioSource>();
            return letras;
        }

        // El botón de pausa (Ajustes) en la interfaz, y el menú de pausa fuera de ella: seguir,
        // volver a los niveles o ir a la portada. Sus botones van en el panel (se esconden con él) y
        // en una columna a la derecha: escondido, su collider sigue ahí y no debe tapar los niveles
        // ni las piezas del juego.
        public static GameObject Pausa(GameObject camara, GameObject interfaz, GameObject niveles, GameObject giro, GameObject escala)
        {
            GameObject pausa = Escenas.Objeto("Pausa", camara, 0f, 0f, 9f);
            GameObject panel = Escenas.Objeto("PanelPausa", pausa, 0f, 0f, 0f);
            Escenas.Imagen(panel, "pausa");
            panel.AddComponent<Animator>().SetBool("esconder", true);

            CancelarPausa seguir = Escenas.Boton("Continuar", panel, 7.8f, 2f, -0.5f).AddComponent<CancelarPausa>();
            seguir._pausa = pausa;
            seguir._interfaz = interfaz;
            seguir._niveles = niveles;
            BotonPausaNiveles aNiveles = Escenas.Boton("IrNiveles", panel, 7.8f, 0f, -0.5f).AddComponent<BotonPausaNiveles>();
            aNiveles._pausa = pausa;
            aNiveles._interfaz = interfaz;
            aNiveles._niveles = niveles;
            aNiveles._SliderGirar = giro;
            aNiveles._SliderEscalar = escala;
            Escenas.Boton("Inicio", panel, 7.8f, -2f, -0.5f).AddComponent<BotonPortada>();
            pausa.SetActive(false);

            GameObject ajustes = Escenas.Objeto("Ajustes", interfaz, 8f, 4.2f, 1f);
            Escenas.Imagen(ajustes, "boton_pausa");
            BotonSalir salir = ajustes.AddComponent<BotonSalir>();
            salir._pausa = pausa;
            salir._interfaz = interfaz;
            Escenas.Manejador(ajustes, salir.MostrarMenuPausa);
            return ajustes;
        }
    }
}
