using UnityEngine;

namespace Ejemplo
{
    // La escena Memorias (la escribe su issue).
    public static class EscenaMemorias
    {
        public static void Construir()
        {
            GameObject camara = PartesJuego.Camara(out GameObject interfaz);
        }

    }
}
