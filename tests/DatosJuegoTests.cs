using System.IO;
using UnityEngine;
using Xunit;

public class DatosJuegoTests : Motor
{
    [Fact]
    public void PrimeraVezGuardaAjustesYJugadorPrimeroYLuegoLosLee()
    {
        new GameObject("Camara").AddComponent<Camera>();
        DatosJuego datos = DatosJuego.CentroDatos();
        Assert.True(PlayerPrefs.HasKey("Idioma"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Volumen"));
        Assert.Equal("SI", PlayerPrefs.GetString("Caligrafia"));
        datos.IniciarDatosJuego();
        Assert.True(File.Exists(Path.Combine(carpeta, "datos.dat")));
        Assert.Equal("primero", datos.IdUsuarioActual);
        Assert.Equal(12, datos.Puzzles.Count);
        Assert.All(datos.Memorias, n => Assert.EndsWith("-1", n));

        datos.CambiarIdioma(IdiomaJuego.CATALAN);
        datos.DesactivarCaligrafia();
        datos.setTipoJuego(TipoJuego.LOGICA);
        datos.setTipoPiezas(TipoPiezas.CASA);
        datos.ActualizarProgreso(2);

        Reiniciar();
        DatosJuego otra = DatosJuego.CentroDatos();
        Assert.NotSame(datos, otra);
        Assert.Equal(IdiomaJuego.CATALAN, otra.Idioma);
        Assert.False(otra.CaligrafiaActiva());
        otra.IniciarDatosJuego();
        Assert.Contains("CASA-3", otra.Logicas);
        Assert.Single(otra.ListaUsuarios.listaUsuarios);
    }
}
