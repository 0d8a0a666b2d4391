/*
 * Plays the Puzzles levels and their path from Portada. Datos prepares the shared DatosJuego
 * directly: it resets it, sets English, the puzzle game and a theme, and replaces the theme's
 * "THEME-n" progress entry so levels up to n are open. Cargar then opens Puzzles at the chosen
 * level. Colocar drags each Pieza k onto Sombra k, and the tests check the Marcador text
 * "placed/total" after each placement and the lock level after finishing. Further tests cover the
 * rotation and scale sliders, the ABC text styles, the pause route and the rules of progress
 * updates.
 */
using System.Collections.Generic;
using System.Linq;
using Ejemplo;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PuzzlesTests : Motor
{
    static GameObject B(string nombre) { return Comandos.Buscar(nombre); }

    static string Texto(string nombre) { return B(nombre).GetComponent<TMP_Text>().text; }

    /// <summary>
    /// Each line is run through Comandos in order, so the waits in a sequence count as engine time.
    /// </summary>
    static void Ordenes(params string[] lineas) { foreach (string l in lineas) Comandos.Ejecutar(l); }

    // Desde la portada hasta la lista de niveles del tema.
    static void Menu(string tema) { Ordenes("esperar 3", "tocar Play", "esperar 2", "tocar Puzzles", "esperar 2.5", "tocar " + tema, "esperar 3"); }

    // Un jugador con el tema abierto hasta el nivel dado, en inglés.
    static DatosJuego Datos(TipoPiezas tema, int abierto)
    {
        DatosJuego d = DatosJuego.CentroDatos();
        d.IniciarDatosJuego();
        d.CambiarIdioma(IdiomaJuego.ENGLISH);
        d.setTipoJuego(TipoJuego.PUZZLE);
        d.setTipoPiezas(tema);
        // Removing every entry that starts with the theme name and a dash before adding one leaves
        // a single entry per theme, for example "ANIMALES-1", which the last test checks with
        // Assert.Single.
        d.Puzzles.RemoveAll(p => p.StartsWith(tema + "-"));
        d.Puzzles.Add(tema + "-" + abierto);
        return d;
    }

    static void Cargar(TipoPiezas tema, int nivel)
    {
        Datos(tema, nivel).EstablecerNivelActual(nivel);
        AbrirEscena("Puzzles");
        // Half a second lets the scene deal its first pieces before the test reads them.
        Engine.Run(0.5f);
    }

    static void Colocar(int partes)
    {
        // Piece and shadow with the same index belong together, and partes is the number of pieces
        // in the current round.
        for (int k = 1; k <= partes; k++) Ordenes("arrastrar Pieza" + k + " Sombra" + k);
    }

    [Fact]
    public void UnNivelAbiertoCargaPuzzlesOElTutorialQueAlTocarloCargaPuzzles()
    {
        // Formas open up to 5 makes Nivel4 selectable, and opening it passes through the Tutorial1
        // scene before Puzzles.
        Datos(TipoPiezas.FORMAS, 5);
        AbrirEscena("Portada");
        Menu("Formas");
        Ordenes("tocar Nivel4", "esperar 1");
        Assert.Equal("Tutorial1", SceneManager.GetActiveScene().name);
        Assert.NotNull(B("Dibujo").GetComponent<SpriteRenderer>().sprite);
        Ordenes("tocar Tutorial1", "esperar 2.5");
        Assert.Equal("Puzzles", SceneManager.GetActiveScene().name);
        Assert.Equal(4, Camera.main.GetComponent<CrearPuzzle>().GetNivel());
        Assert.True(B("DeslizadorGiro").activeInHierarchy);
    }

    [Fact]
    public void Nivel1CuentaCadaPiezaColocadaYAlAcabarGuardaYMuestraLosNiveles()
    {
        AbrirEscena("Portada");
        Menu("Animales");
        Ordenes("tocar Nivel1", "esperar 2");
        Assert.Equal("0/9", Texto("Marcador"));
        for (int i = 1; i <= 9; i++)
        {
            Colocar(1);
            // A placed piece snaps to its shadow's x position.
            Assert.Equal(B("Sombra1").transform.position.x, B("Pieza1").transform.position.x);
            Assert.Equal(i + "/9", Texto("Marcador"));
            Ordenes("esperar 2.5");
        }
        Ordenes("esperar 4");
        Assert.Equal(new Vector3(0f, 0f, 1f), B("Niveles").transform.position);
        Assert.Equal(2, DatosJuego.CentroDatos().NivelBloqueo());
        // Restarting the engine on the same folder and reloading shows the level 1 result was
        // written to disk as "ANIMALES-2".
        Reiniciar();
        DatosJuego.CentroDatos().IniciarDatosJuego();
        Assert.Contains("ANIMALES-2", DatosJuego.CentroDatos().Puzzles);
    }

    // Cada constructor de dos y tres partes: sus rondas en el marcador, piezas sin repetir (genérico)
    // y las compañeras de números, colores y letras.
    [Theory]
    [InlineData(TipoPiezas.ROPA, 2, 8)]
    [InlineData(TipoPiezas.ROPA, 3, 5)]
    [InlineData(TipoPiezas.NUMEROS, 2, 8)]
    [InlineData(TipoPiezas.NUMEROS, 3, 5)]
    [InlineData(TipoPiezas.COLORES, 2, 8)]
    [InlineData(TipoPiezas.COLORES, 3, 5)]
    [InlineData(TipoPiezas.LETRAS, 2, 8)]
    [InlineData(TipoPiezas.LETRAS, 3, 5)]
    public void Niveles2y3JueganSusRondasConSusPiezasCompaneras(TipoPiezas tema, int nivel, int rondas)
    {
        // Level 2 uses two-part pieces over 8 rounds, and level 3 uses three-part pieces over 5
        // rounds.
        Cargar(tema, nivel);
        List<string> vistas = new List<string>();
        for (int i = 1; i <= rondas; i++)
        {
            Assert.Equal((i - 1) + "/" + rondas, Texto("Marcador"));
            string[] textos = Enumerable.Range(1, nivel).Select(k => Texto("Texto" + k).ToLower()).ToArray();
            string[] dibujos = Enumerable.Range(1, nivel).Select(k => B("Imagen" + k).GetComponent<SpriteRenderer>().sprite.name).ToArray();
            vistas.AddRange(dibujos);
            foreach (string otro in textos.Skip(1))
            {
                // For numbers, each companion text starts with the first text followed by a space.
                if (tema == TipoPiezas.NUMEROS) Assert.StartsWith(textos[0] + " ", otro);
                // For letters, the first text holds the letter between double quotes, and each
                // companion text starts with that letter.
                if (tema == TipoPiezas.LETRAS) Assert.StartsWith(textos[0].Split('"')[1], otro);
            }
            if (tema == TipoPiezas.COLORES)
            {
                // For colours, the folder comes from the first sprite's name with its first
                // character upper-cased, so a sprite named "name" gives "Piezas/ColoresObj/Name",
                // and every other sprite must come from that folder.
                string carpeta = "Piezas/ColoresObj/" + char.ToUpper(dibujos[0][0]) + dibujos[0].Substring(1);
                Assert.All(dibujos.Skip(1), d => Assert.Contains(d, Resources.LoadAll<GameObject>(carpeta).Select(p => p.GetComponent<SpriteRenderer>().sprite.name)));
            }
            Assert.Equal(nivel, dibujos.Distinct().Count());
            Colocar(nivel);
            Assert.Equal(i + "/" + rondas, Texto("Marcador"));
            Ordenes("esperar 2.5");
        }
        // For clothing, no sprite repeats across all rounds of the level.
        if (tema == TipoPiezas.ROPA) Assert.Equal(vistas.Count, vistas.Distinct().Count());
        Assert.Equal(nivel + 1, DatosJuego.CentroDatos().NivelBloqueo());
    }

    [Fact]
    public void Nivel4EncajaLaPiezaAlPonerlaDerechaConElDeslizadorOAntesDeArrastrarla()
    {
        Cargar(TipoPiezas.ANIMALES, 4);
        Slider giro = B("DeslizadorGiro").GetComponent<Slider>();
        // The piece starts rotated by roughly 30 to 330 degrees, so dragging it at once does not
        // count.
        Assert.InRange(giro.value, 29.9f, 330.1f);
        Colocar(1);
        Assert.Equal("0/9", Texto("Marcador"));
        // Turning to 5 degrees counts the piece already lying on its shadow without another drag.
        Ordenes("ajustar DeslizadorGiro 5");
        Assert.Equal("1/9", Texto("Marcador"));
        Ordenes("esperar 2.5");
        Assert.InRange(giro.value, 29.9f, 330.1f);
        // Turning to 355 before dragging also counts and leaves the piece with no rotation, so the
        // fit accepts at least 5 degrees either side of zero.
        Ordenes("ajustar DeslizadorGiro 355");
        Colocar(1);
        Assert.Equal("2/9", Texto("Marcador"));
        Assert.Equal(Quaternion.identity, B("Pieza1").transform.localRotation);
    }

    [Fact]
    public void Nivel5EncajaLaPiezaASuTamanoYAlAcabarVuelveALaPortada()
    {
        Cargar(TipoPiezas.ANIMALES, 5);
        Slider escala = B("DeslizadorEscala").GetComponent<Slider>();
        for (int i = 1; i <= 9; i++)
        {
            // The scale starts at or below 0.35 or at or above 0.7.
            Assert.True(escala.value <= 0.35f || escala.value >= 0.7f, escala.value.ToString());
            if (i == 1)
            {
                // At 0.4 a placed piece does not count, and moving the slider to 0.5 then counts
                // it without a second drag; later rounds set 0.5 first and then drag.
                Ordenes("ajustar DeslizadorEscala 0.4");
                Colocar(1);
                Assert.Equal("0/9", Texto("Marcador"));
            }
            Ordenes("ajustar DeslizadorEscala 0.5");
            if (i > 1) Colocar(1);
            Assert.Equal(i + "/9", Texto("Marcador"));
            Ordenes("esperar 2.5");
        }
        Ordenes("esperar 4");
        Assert.Equal("Portada", SceneManager.GetActiveScene().name);
        // Finishing level 5 returns to Portada and sets the lock level to 6.
        Assert.Equal(6, DatosJuego.CentroDatos().NivelBloqueo());
    }

    [Fact]
    public void ABCCambiaMayusculasInicialRojaYNombresOcultos()
    {
        Cargar(TipoPiezas.LETRAS, 2);
        string letra = Texto("Texto1").Split('"')[1].ToUpper(), palabra = Texto("Texto2").ToUpper();
        string resto = palabra.Substring(1), roja = "<color=red><size=150%>" + palabra[0] + "</size></color>";
        Assert.Equal("Abc", Texto("Letras"));
        // Successive ABC taps go through: names hidden with the cross shown, then upper case with
        // a red enlarged initial, then a red initial with the rest lower case, then after two more
        // taps plain upper case.
        Ordenes("tocar ABC");
        Assert.False(B("Pieza2Partes(Clone)").GetComponent<PiezaDoble>().Texto2.activeInHierarchy);
        Assert.True(B("Cruz").activeInHierarchy);
        Ordenes("tocar ABC");
        Assert.Equal("LETTER \"<color=red><size=150%>" + letra + "</size></color>\"", Texto("Texto1"));
        Assert.Equal(roja + resto, Texto("Texto2"));
        Ordenes("tocar ABC");
        Assert.Equal(roja + resto.ToLower(), Texto("Texto2"));
        Ordenes("tocar ABC", "tocar ABC");
        Assert.Equal(palabra, Texto("Texto2"));
        // The final style is stored in PlayerPrefs as Mayusculas "SI" and InicialesDestacadas
        // "NO".
        Assert.Equal("SI", PlayerPrefs.GetString("Mayusculas"));
        Assert.Equal("NO", PlayerPrefs.GetString("InicialesDestacadas"));
    }

    [Fact]
    public void LaPausaLlevaALosNivelesDondeUnNivelRecargaPuzzles()
    {
        Cargar(TipoPiezas.ANIMALES, 1);
        Ordenes("tocar Ajustes", "tocar IrNiveles", "esperar 2.5");
        Assert.Equal(new Vector3(0f, 0f, 1f), B("Niveles").transform.position);
        Assert.DoesNotContain(Engine.SceneObjects, g => g.name == "Pieza1");
        // Leaving through the pause records no progress, and touching Nivel1 reloads the board
        // from zero.
        Assert.Equal(1, DatosJuego.CentroDatos().NivelBloqueo());
        Ordenes("tocar Nivel1", "esperar 1");
        Assert.Equal("0/9", Texto("Marcador"));
        Assert.True(B("Pieza1").activeInHierarchy);
    }

    [Fact]
    public void ElProgresoNoBajaSoloSubeAlSiguienteYParaEn6()
    {
        new GameObject("Camara").AddComponent<Camera>();
        DatosJuego d = Datos(TipoPiezas.ANIMALES, 1);
        // Completing level 3 from level 1 raises the lock level to 4, and a later level 1
        // completion does not lower it.
        d.ActualizarProgreso(3);
        d.ActualizarProgreso(1);
        Assert.Equal(4, d.NivelBloqueo());
        // Completing 5 and then 6 leaves the lock level at 6.
        d.ActualizarProgreso(5);
        d.ActualizarProgreso(6);
        Assert.Equal(6, d.NivelBloqueo());
        // Progress is kept separately for each theme and game type, so a fresh combination starts
        // at 1.
        d.setTipoPiezas(TipoPiezas.INSTRUMENTOS);
        Assert.Equal(1, d.NivelBloqueo());
        d.ActualizarProgreso(1);
        Assert.Equal(2, d.NivelBloqueo());
        d.setTipoPiezas(TipoPiezas.ROPA);
        d.setTipoJuego(TipoJuego.MEMORIA);
        Assert.Equal(1, d.NivelBloqueo());
        Assert.Single(d.Puzzles, p => p.StartsWith("ANIMALES-"));
    }
}
