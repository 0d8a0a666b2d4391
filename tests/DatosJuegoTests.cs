using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DatosJuegoTests : Motor
{
    // La primera vez, cada juego tiene sus doce temas en el nivel 1.
    [Fact]
    public void LaPrimeraVezCadaJuegoTieneLosDoceTemasEnElNivel1()
    {
        new GameObject("Camara").AddComponent<Camera>();
        DatosJuego datos = DatosJuego.CentroDatos();
        datos.IniciarDatosJuego();
        foreach (List<string> juego in new[] { datos.Puzzles, datos.Memorias, datos.Logicas })
        {
            Assert.Equal(12, juego.Count);
            Assert.All(juego, n => Assert.EndsWith("-1", n));
        }
    }
}
