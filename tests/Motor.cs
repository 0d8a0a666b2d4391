using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada prueba empieza con un motor limpio y su propia carpeta de datos.
public abstract class Motor : IDisposable
{
    protected readonly string carpeta;

    protected Motor()
    {
        carpeta = Path.Combine(Path.GetTempPath(), "juego-pruebas", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(carpeta);
        Engine.Reset(carpeta);
        Ejemplo.Escenas.Registrar();
    }

    // Vuelve a arrancar el motor sobre la misma carpeta, como si el programa se abriera de nuevo.
    protected void Reiniciar()
    {
        Engine.Reset(carpeta);
        Ejemplo.Escenas.Registrar();
    }

    // Carga la escena: se construye al final del fotograma.
    protected static void AbrirEscena(string nombre)
    {
        SceneManager.LoadScene(nombre);
        Engine.Step();
    }

    // El primer objeto activo de la escena con ese nombre, o null.
    protected static GameObject Activo(string nombre)
    {
        return Engine.SceneObjects.FirstOrDefault(go => go.name == nombre && go.activeInHierarchy);
    }

    // Los efectos (check, cancel) que hay ahora en la escena.
    protected static int Efectos(string nombre)
    {
        return Engine.SceneObjects.Count(go => go.name == nombre + "(Clone)");
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
        try { Directory.Delete(carpeta, true); } catch (IOException) { }
    }
}
