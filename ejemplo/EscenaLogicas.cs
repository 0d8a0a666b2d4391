using TMPro;
using UnityEngine;

namespace Ejemplo
{
    // La escena Logicas: la cámara con CrearLogicas, los marcadores, el nombre, el panel de niveles,
    // la pausa, y los seis tableros que CrearLogicas crea según el nivel (los prefabs).
    public static class EscenaLogicas
    {
        public static void Construir()
        {
            GameObject camara = PartesJuego.Camara(out GameObject interfaz);
            // CrearLogicas trae consigo el AudioSource de las voces y su Volumen
            CrearLogicas crear = camara.AddComponent<CrearLogicas>();

            crear.Marcador = PartesJuego.Marcador("Marcador", interfaz, -7f, -4.2f);
            crear.Marcador2 = PartesJuego.Marcador("Marcador2", interfaz, -7f, 4.2f);
            crear.Nombre = PartesJuego.Nombre(interfaz);
            crear.LetrasNivelSuperado = PartesJuego.NivelSuperado(interfaz);

            // Los niveles esperan fuera de la pantalla hasta que se supera el nivel o se sale desde la pausa
            crear.Niveles = PartesJuego.PanelNiveles(interfaz, new Vector3(0f, 20f, 1f), out GameObject bloqueo);
            // Desde la lista de niveles (la pausa ya no está al superar el nivel) se vuelve a la portada
            Escenas.Boton("IrPortada", crear.Niveles, -8f, 3.5f).AddComponent<BotonPortada>().TutorialBloqueo = bloqueo;
            crear.Ajustes = PartesJuego.Pausa(camara, interfaz, crear.Niveles, null, null);

            using (Engine.Assets())
            {
                crear.PiezaLogica_Tipo1 = Tamaños("PiezaLogica1", new float[] { 0.6f, 0.8f, 1f }, 4.5f);
                crear.PiezaLogica_Tipo2 = Tamaños("PiezaLogica2", new float[] { 0.5f, 0.7f, 0.9f, 1.1f }, 3.5f);
                crear.PiezaLogica_Tipo3 = Serie();
                crear.PiezaLogica_Tipo4 = Intrusos();
                crear.PiezaLogica_Tipo5 = Cantidad();
                crear.PiezaLogica_Tipo6 = Suma();
            }
        }

        // Nivel 1: un hueco por tamaño en fila; el que se esconde es el que hay que llenar con la pieza
        // de abajo, que se cambia con el botón Cambiar.
        static GameObject Tamaños(string nombre, float[] escalas, float separacion)
        {
            GameObject raiz = Escenas.Objeto(nombre, null, 0f, 0f, 0f);
            PiezaLogica logica = raiz.AddComponent<PiezaLogica>();
            logica._Piezas = new GameObject[escalas.Length];
            for (int i = 0; i < escalas.Length; i++)
            {
                float x = separacion * (i - (escalas.Length - 1) / 2f);
                GameObject hueco = Escenas.Objeto("Hueco" + (i + 1), raiz, x, 1f);
                hueco.transform.localScale = new Vector3(escalas[i], escalas[i], 1f);
                Escenas.Imagen(hueco, "hueco");
                hueco.AddComponent<AudioSource>();
                // Sólo la copia que se arrastra enciende su collider
                BoxCollider2D collider = hueco.AddComponent<BoxCollider2D>();
                collider.size = new Vector2(2.5f, 2.5f);
                collider.enabled = false;
                hueco.AddComponent<PiezaLogicaAleatoria>().piezaLogica = raiz;
                hueco.AddComponent<Pieza>();
                logica._Piezas[i] = hueco;
            }
            logica.Aleatorio = Escenas.Objeto("Aleatorio", raiz, -1f, -2.8f);
            logica.Interrogante = Escenas.Objeto("Interrogante", raiz, 0f, 1f);
            Escenas.Imagen(logica.Interrogante, "interrogante");
            logica.Flecha = Escenas.Objeto("Flecha", raiz, 0f, -1.7f);
            Escenas.Imagen(logica.Flecha, "flecha");

            GameObject cambiar = Escenas.Boton("Cambiar", raiz, -6f, -3.5f);
            Escenas.Efecto(cambiar, "boton");
            cambiar.AddComponent<ActualizarPiezaLogica>().piezaLogica = raiz;
            return raiz;
        }

        // Nivel 2: la serie A B A B con los dos últimos huecos vacíos y las dos piezas para arrastrar.
        static GameObject Serie()
        {
            GameObject raiz = Escenas.Objeto("PiezaLogica3", null, 0f, 0f, 0f);
            PiezaLogicaDoble doble = raiz.AddComponent<PiezaLogicaDoble>();
            GameObject[] huecos = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                huecos[i] = Escenas.Objeto("Pieza" + (i + 1), raiz, -4.5f + 3f * i, 1.5f);
                Escenas.Imagen(huecos[i], "hueco");
                huecos[i].AddComponent<Pieza>();
            }
            doble.Pieza1 = huecos[0];
            doble.Pieza2 = huecos[1];
            doble.Pieza3 = huecos[2];
            doble.Pieza4 = huecos[3];
            doble.PiezaPosible1 = Posible("PiezaPosible1", raiz, -2.5f);
            doble.PiezaPosible2 = Posible("PiezaPosible2", raiz, 2.5f);
            doble.Interrogante1 = Escenas.Objeto("Interrogante1", raiz, 1.5f, 1.5f);
            Escenas.Imagen(doble.Interrogante1, "interrogante");
            doble.Interrogante2 = Escenas.Objeto("Interrogante2", raiz, 4.5f, 1.5f);
            Escenas.Imagen(doble.Interrogante2, "interrogante");
            doble.Flecha1 = Escenas.Objeto("Flecha1", raiz, 1.5f, 4f);
            Escenas.Imagen(doble.Flecha1, "flecha");
            doble.Flecha2 = Escenas.Objeto("Flecha2", raiz, 4.5f, 4f);
            Escenas.Imagen(doble.Flecha2, "flecha");
            return raiz;
        }

        static GameObject Posible(string nombre, GameObject raiz, float x)
        {
            GameObject posible = Escenas.Objeto(nombre, raiz, x, -3f);
            Escenas.Imagen(posible, "hueco");
            posible.AddComponent<AudioSource>();
            posible.AddComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
            posible.AddComponent<PiezaLogicaAleatoria>().piezaLogica = raiz;
            posible.AddComponent<Pieza>();
            return posible;
        }

        // Nivel 3: ocho dibujos en dos filas, dos de ellos intrusos.
        static GameObject Intrusos()
        {
            GameObject raiz = Escenas.Objeto("PiezaLogica4", null, 0f, 0f, 0f);
            PiezaLogicaIntruso intruso = raiz.AddComponent<PiezaLogicaIntruso>();
            intruso.CantidadIntrusos = 2;
            intruso._Piezas = new GameObject[8];
            for (int i = 0; i < 8; i++)
            {
                GameObject sitio = Escenas.Objeto("Dibujo" + (i + 1), raiz, -4.5f + 3f * (i % 4), i < 4 ? 1.5f : -1.5f);
                Escenas.Imagen(sitio, "hueco");
                // Los colliders se encienden cuando ya han salido los dibujos
                BoxCollider2D collider = sitio.AddComponent<BoxCollider2D>();
                collider.size = new Vector2(2.5f, 2.5f);
                collider.enabled = false;
                sitio.AddComponent<AudioSource>();
                sitio.AddComponent<PiezaIntruso>();
                Escenas.Objeto("Animacion", sitio, 0f, 0f).AddComponent<Animator>();
                intruso._Piezas[i] = sitio;
            }
            return raiz;
        }

        // Nivel 4: hasta nueve dibujos que contar (la lógica los coloca y escala), el título de lo
        // que se cuenta y los botones del 1 al 9.
        static GameObject Cantidad()
        {
            GameObject raiz = Escenas.Objeto("PiezaLogica5", null, 0f, 0f, 0f);
            PiezaLogicaCantidad cantidad = raiz.AddComponent<PiezaLogicaCantidad>();
            cantidad.Piezas = new GameObject[9];
            for (int i = 0; i < 9; i++)
            {
                GameObject cosa = Escenas.Objeto("Cosa" + (i + 1), raiz, 0f, 0f);
                Escenas.Imagen(cosa, "hueco");
                cosa.AddComponent<BoxCollider2D>().size = new Vector2(5f, 5f);
                cosa.AddComponent<AudioSource>();
                cosa.AddComponent<SonidoPiezaLogicaCantidad>();
                cosa.AddComponent<Animator>();
                cantidad.Piezas[i] = cosa;
            }
            cantidad.Titulo = Escenas.Texto("Titulo", raiz, 0f, 3.8f, string.Empty).gameObject;
            cantidad.Titulo.SetActive(false);
            Cifras(raiz);
            return raiz;
        }

        // Nivel 5: las sumas, con los dibujos de los tres cuadros, el interrogante y los botones.
        static GameObject Suma()
        {
            GameObject raiz = Escenas.Objeto("PiezaLogica6", null, 0f, 0f, 0f);
            PiezaLogicaSuma suma = raiz.AddComponent<PiezaLogicaSuma>();
            suma.Piezas = new GameObject[18];
            for (int i = 0; i < 18; i++)
            {
                suma.Piezas[i] = Escenas.Objeto("Punto" + (i + 1), raiz, 0f, 0f);
                suma.Piezas[i].transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                Escenas.Imagen(suma.Piezas[i], "hueco");
            }
            suma.Interrogante = Escenas.Objeto("Interrogante", raiz, 5f, 0.5f);
            Escenas.Imagen(suma.Interrogante, "interrogante");
            suma.Cuadro1 = Cuadro("Cuadro1", raiz, -5f);
            suma.Cuadro2 = Cuadro("Cuadro2", raiz, 0f);
            suma.CuadroResultado = Cuadro("CuadroResultado", raiz, 5f);
            Cifras(raiz);
            return raiz;
        }

        static GameObject Cuadro(string nombre, GameObject raiz, float x)
        {
            GameObject cuadro = Escenas.Objeto(nombre, raiz, x, 0.5f);
            cuadro.AddComponent<CuadroLogica>();
            Escenas.Efecto(cuadro, null, false);
            cuadro.AddComponent<BoxCollider2D>().size = new Vector2(3f, 3f);
            return cuadro;
        }

        // Los botones del 1 al 9, con su número de texto.
        static void Cifras(GameObject raiz)
        {
            for (int n = 1; n <= 9; n++)
            {
                GameObject cifra = Escenas.Texto("Cifra" + n, raiz, -8f + 2f * (n - 1), -4.2f, n.ToString()).gameObject;
                cifra.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.2f);
                Escenas.Efecto(cifra, null, false);
                cifra.AddComponent<BotonLogicaCantidad>().cantidad = n;
            }
        }
    }
}
