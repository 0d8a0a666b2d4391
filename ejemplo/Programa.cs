using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Ejemplo
{
    // El arranque: hace de anfitrión del juego. Registra las escenas, abre la Portada y lee una
    // orden por línea (tocar, arrastrar, ajustar, esperar, ver) dejando correr el reloj entre ellas.
    public static class Programa
    {
        public static int Main(string[] args)
        {
            string carpeta = args.Length > 0 ? args[0] : Path.Combine(Environment.CurrentDirectory, "partida");
            Directory.CreateDirectory(carpeta);
            Engine.Reset(carpeta);
            Escenas.Registrar();
            SceneManager.LoadScene("Portada");
            Engine.Run(Comandos.Pausa);
            string linea;
            while ((linea = Console.ReadLine()) != null)
            {
                if (linea.Trim().Length == 0 || linea.TrimStart().StartsWith("#")) continue;
                Console.WriteLine("> " + linea.Trim());
                try { Console.Write(Comandos.Ejecutar(linea)); }
                catch (ArgumentException e) { Console.WriteLine("error: " + e.Message); }
            }
            return Engine.Errors.Count == 0 ? 0 : 1;
        }
    }
}
