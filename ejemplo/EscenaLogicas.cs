using UnityEngine;

namespace Ejemplo
{
    // La escena Logicas (la escribe su issue).
    public static class EscenaLogicas
    {
        public static void Construir()
        {
            GameObject camara = PartesJuego.Camara(out GameObject interfaz);
        }

    }
}
