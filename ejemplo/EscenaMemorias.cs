using UnityEngine;

namespace Ejemplo
{
    // La escena Memorias: la cámara con CrearMemorias y los tres tableros que reparte (6, 12 y 16
    // cartas), el nombre de la pareja, el marcador, el texto de nivel superado, el panel de niveles
    // y la pausa.
    public static class EscenaMemorias
    {
        public static void Construir()
        {
            GameObject camara = PartesJuego.Camara(out GameObject interfaz);
            CrearMemorias crear = camara.AddComponent<CrearMemorias>();

            // Los tableros, fuera de la escena: Start copia el del nivel bajo la Interfaz, en
            // (0, 0.7, 1). Las cartas se ven a escala 0.2 (niveles 1 y 4) o 0.18 x 0.16 (los
            // demás), así que su collider de 10 x 10 ocupa unas 2 x 2 unidades.
            using (Engine.Assets())
            {
                crear.PiezaMemoria_6PARTES = Tablero<Memoria6>("PiezaMemoria_6PARTES", 3, 2, 3.5f, 2.8f);
                crear.PiezaMemoria_12PARTES = Tablero<Memoria12>("PiezaMemoria_12PARTES", 4, 3, 3f, 2f);
                crear.PiezaMemoria_16PARTES = Tablero<Memoria16>("PiezaMemoria_16PARTES", 4, 4, 3f, 1.8f);
            }

            crear.Nombre = PartesJuego.Nombre(interfaz);
            crear.Marcador = PartesJuego.Marcador("Marcador", interfaz, -7.5f, 4.2f);
            crear.LetrasNivelSuperado = PartesJuego.NivelSuperado(interfaz);
            // Los niveles esperan arriba, fuera de la pantalla, hasta que se acaba el nivel
            crear.Niveles = PartesJuego.PanelNiveles(interfaz, new Vector3(0f, 20f, 1f), out GameObject bloqueo);
            // Desde la lista de niveles del final (ya sin botón de pausa) se vuelve a la portada
            Escenas.Boton("IrPortada", crear.Niveles, -8f, 3.5f).AddComponent<BotonPortada>().TutorialBloqueo = bloqueo;
            crear.Ajustes = PartesJuego.Pausa(camara, interfaz, crear.Niveles, null, null);
        }

        // Un tablero con sus cartas en filas, de arriba abajo y de izquierda a derecha; cada carta
        // lleva el Animator que la gira, y su imagen debajo.
        static GameObject Tablero<T>(string nombre, int columnas, int filas, float ancho, float alto) where T : Memoria
        {
            GameObject tablero = Escenas.Objeto(nombre, null, 0f, 0f, 0f);
            T memoria = tablero.AddComponent<T>();
            memoria.Piezas = new GameObject[columnas * filas];
            for (int i = 0; i < memoria.Piezas.Length; i++)
            {
                float x = (i % columnas - (columnas - 1) / 2f) * ancho;
                float y = ((filas - 1) / 2f - i / columnas) * alto;
                GameObject carta = Escenas.Objeto("Carta" + (i + 1), tablero, x, y);
                carta.AddComponent<BoxCollider2D>().size = new Vector2(10f, 10f);
                carta.AddComponent<AudioSource>();
                carta.AddComponent<Animator>();
                PiezaMemoria pieza = carta.AddComponent<PiezaMemoria>();
                pieza.Imagen = Escenas.Objeto("Imagen", carta, 0f, 0f);
                pieza.Imagen.AddComponent<SpriteRenderer>();
                memoria.Piezas[i] = carta;
            }
            return tablero;
        }
    }
}
