using UnityEngine;

namespace Ejemplo
{
    // La escena Puzzles (la escribe su issue).
    public static class EscenaPuzzles
    {
        public static void Construir()
        {
            GameObject camara = PartesJuego.Camara(out GameObject interfaz);
        }

        public static void ConstruirTutorial()
        {
        }
    }
}
