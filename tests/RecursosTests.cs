/*
 * Runs once per language and checks that every piece theme yields enough pieces, all of that
 * theme's type, with distinct IDs and non-empty current names. It then checks the number, colour
 * and letter resource folders against the lookups on the same data object.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RecursosTests : Motor
{
    /// <summary>
    /// Compared in order with the loaded prefab IDs, so the order here must match the load order.
    /// </summary>
    static readonly string[] Numeros = { "uno", "dos", "tres", "cuatro", "cinco", "seis", "siete", "ocho", "nueve" };
    static readonly string[] Colores = { "amarillo", "rojo", "azul", "verde", "rosa", "naranja", "gris", "negro", "blanco", "marron" };

    [Theory]
    [InlineData(IdiomaJuego.SPANISH)]
    [InlineData(IdiomaJuego.CATALAN)]
    [InlineData(IdiomaJuego.ENGLISH)]
    public void CadaTemaTieneLasPiezasQueSacanLosJuegos(IdiomaJuego idioma)
    {
        DatosJuego datos = DatosJuego.CentroDatos();
        datos.Idioma = idioma;
        foreach (TipoPiezas tema in Enum.GetValues<TipoPiezas>())
        {
            datos.setTipoPiezas(tema);
            GameObject[] piezas = datos.EstablecerPiezasPosibles(null);
            // Numbers and letters need at least 9 pieces, colours at least 10, and every other
            // theme at least 16.
            int minimo = tema == TipoPiezas.NUMEROS || tema == TipoPiezas.LETRAS ? 9 : tema == TipoPiezas.COLORES ? 10 : 16;
            Assert.True(piezas.Length >= minimo, tema + ": " + piezas.Length);
            Assert.All(piezas, p => Assert.Equal(tema, p.GetComponent<Pieza>().Tipo));
            // The IDs are unique only if the count of distinct IDs equals the piece count.
            Assert.Equal(piezas.Length, piezas.Select(p => p.GetComponent<Pieza>().ID).Distinct().Count());
            Assert.All(piezas, p => Assert.False(string.IsNullOrEmpty(p.GetComponent<Pieza>().NombreActual())));
            Assert.True(datos.EstablecerPiezasPosiblesCantidad(null).Length >= 9, tema.ToString());
            Assert.True(datos.EstablecerIntrusos_Cantidades(null).Length >= 8, tema.ToString());
        }
        Assert.Equal(Numeros, Resources.LoadAll<GameObject>("Piezas/Numeros").Select(p => p.GetComponent<Pieza>().ID));
        foreach (string n in Numeros)
        {
            Assert.NotNull(datos.GetPiezaCantidad(n));
            Assert.NotNull(datos.GetPiezaCantidadDedos(n));
        }
        Assert.Equal(Colores, Resources.LoadAll<GameObject>("Piezas/Colores").Select(p => p.GetComponent<Pieza>().ID));
        foreach (string c in Colores)
        {
            Assert.NotNull(datos.GetPiezaColor(c, 1)[0]);
            GameObject[] dos = datos.GetPiezaColor(c, 2);
            // Asking for two pieces of one colour must return two separate objects.
            Assert.NotSame(dos[0], dos[1]);
        }

        GameObject[] letras = Resources.LoadAll<GameObject>("Piezas/Letras");
        // With 1 at least 8 letters must remain, and with 2 at least 5.
        GameObject[] conUna = datos.EliminarLetrasSinPiezas(letras, 1);
        GameObject[] conDos = datos.EliminarLetrasSinPiezas(letras, 2);
        Assert.True(conUna.Length >= 8 && conDos.Length >= 5);
        foreach (GameObject letra in conDos)
        {
            string id = letra.GetComponent<Pieza>().ID;
            GameObject palabra = datos.GetPiezaLetra(id);
            // The current name is lowercased first, so a word such as "Sol" matches the ID "s".
            Assert.StartsWith(id, palabra.GetComponent<Pieza>().NombreActual().ToLowerInvariant());
            GameObject[] palabras = datos.GetPiezasLetra(id);
            Assert.NotSame(palabras[0], palabras[1]);
        }
        // "ñ" must return null.
        Assert.Null(datos.GetPiezaLetra("ñ"));
    }
}
