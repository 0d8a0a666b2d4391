/*
 * Plays the five logic levels of the Animales theme through Comandos. Each board is read from the
 * CrearLogicas component on the main camera, and answers come from what the scene shows. The tests
 * check the round counter, effects, voices and the unlock that follows each level. Abrir opens
 * Portada with a chosen language, sets the current level and moves to the Logicas scene. Superado
 * then checks the saved unlock and the level list. The tests for levels 1 to 5 each give a wrong
 * answer to check the Cancel effect, then answer every round correctly, waiting engine time for
 * each new board.
 */
using System.Collections.Generic;
using System.Linq;
using Ejemplo;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LogicasTests : Motor
{
    /// <summary>
    /// Index 0 is empty, so Palabras[n] is the Spanish word for n from 1 to 9, as used by names and
    /// voice clips.
    /// </summary>
    static readonly string[] Palabras = { "", "uno", "dos", "tres", "cuatro", "cinco", "seis", "siete", "ocho", "nueve" };

    /// <summary>
    /// Read afresh on each use rather than kept, so it follows the camera of whichever scene is
    /// open.
    /// </summary>
    static CrearLogicas Crear { get { return Camera.main.GetComponent<CrearLogicas>(); } }

    static void Orden(string linea) { Comandos.Ejecutar(linea); }

    static string Texto(GameObject go) { return go.GetComponent<TMP_Text>().text; }

    static Sprite Dibujo(GameObject go) { return go.GetComponent<SpriteRenderer>().sprite; }

    /// <summary>
    /// The Animales pieces as loaded from Resources. Board sprites are matched against them.
    /// </summary>
    static List<GameObject> Tema() { return Resources.LoadAll<GameObject>("Piezas/Animales").ToList(); }

    // La portada, que carga los datos, con las lógicas de Animales.
    static DatosJuego Portada(int idioma = 0)
    {
        // Set before the scene opens. In these tests 0 is Spanish and 1 is Catalan.
        PlayerPrefs.SetInt("Idioma", idioma);
        AbrirEscena("Portada");
        DatosJuego d = DatosJuego.CentroDatos();
        d.setTipoJuego(TipoJuego.LOGICA);
        d.setTipoPiezas(TipoPiezas.ANIMALES);
        return d;
    }

    static void Abrir(int nivel, int idioma = 0)
    {
        Portada(idioma).EstablecerNivelActual(nivel);
        AbrirEscena("Logicas");
        Engine.Run(1f);
        // Checks that the requested level really opened before any round is played.
        Assert.Equal(nivel, Crear.Nivel);
    }

    // Superado el nivel se guarda y sale la lista de niveles con el siguiente abierto.
    static void Superado(int nivel)
    {
        // Waits out the end of the level, then expects the next level unlocked, the Niveles list
        // at (0, 0, 1) and its padlock hidden.
        Engine.Run(5f);
        Assert.Equal(nivel + 1, DatosJuego.CentroDatos().NivelBloqueo());
        Assert.Equal(new Vector3(0f, 0f, 1f), Comandos.Buscar("Niveles").transform.position);
        Assert.False(Comandos.Buscar("Nivel" + (nivel + 1)).GetComponent<BotonNivel>().candado.activeInHierarchy);
    }

    [Fact]
    public void Nivel1DesdeLaListaArrastraLaPiezaDelTamañoDelHueco()
    {
        Portada();
        // Goes through the menus as a player would, waiting between touches for each screen to
        // arrive.
        foreach (string l in new[] { "esperar 3", "tocar Play", "esperar 2", "tocar Logicas", "esperar 2.5", "tocar Animales", "esperar 3", "tocar Nivel1", "esperar 1" })
            Orden(l);
        Assert.Equal(1, Crear.Nivel);
        for (int ronda = 1; ronda <= 9; ronda++)
        {
            GameObject tablero = Crear.PiezaActual, hueco = Crear.ObtenerPiezaObjetivo();
            // The offered piece is the only one with its BoxCollider2D on. Single fails the test
            // if there are none or several.
            GameObject Ofrecida() { return tablero.GetComponentsInChildren<PiezaLogicaAleatoria>().Single(p => p.GetComponent<BoxCollider2D>().enabled).gameObject; }
            // Rounds 1 to 5 offer 3 pieces, and rounds 6 to 9 offer 4.
            Assert.Equal(ronda <= 5 ? 3 : 4, tablero.GetComponent<PiezaLogica>()._Piezas.Length);
            // The hole's sprite identifies the theme piece, whose Spanish name must be shown and
            // whose voice must be playing. The true argument on the next line ignores case.
            Pieza dibujo = Tema().Single(p => Dibujo(p) == Dibujo(hueco)).GetComponent<Pieza>();
            Assert.Equal(dibujo.Nombre_Spanish, Texto(Crear.Nombre), true);
            Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
            Assert.Equal(dibujo.Voz_Spanish, Camera.main.GetComponent<AudioSource>().clip);
            if (ronda == 2)
            {
                // Una pieza de otro tamaño en el hueco: equis, y llega la siguiente
                while (Ofrecida().name == hueco.name + "(Clone)") Orden("tocar Cambiar");
                GameObject mala = Ofrecida();
                Comandos.Arrastrar(mala, hueco.transform.position);
                // A wrong drop gives one Cancel effect and destroys the piece, which then compares
                // equal to null. The round counter stays where it was.
                Assert.True(Efectos("Cancel") == 1 && mala == null);
                Assert.Equal(ronda, Crear.contador);
            }
            // The right piece is a copy named like the hole plus (Clone), the suffix Instantiate
            // adds. Each Cambiar must offer a different piece.
            while (Ofrecida().name != hueco.name + "(Clone)")
            {
                GameObject antes = Ofrecida();
                Orden("tocar Cambiar");
                Assert.NotEqual(antes.name, Ofrecida().name);
            }
            Comandos.Arrastrar(Ofrecida(), hueco.transform.position);
            Assert.Equal(1, Efectos("EfectoCheck"));
            // The score shows rounds done out of 9, for example 3/9 after the third round.
            Assert.Equal(ronda + "/9", Texto(Crear.Marcador));
            Engine.Run(2.5f);
        }
        Superado(1);

        // El progreso queda en datos.dat
        Reiniciar();
        // After Reiniciar, the Portada reads level 2 as unlocked from what was saved.
        Assert.Equal(2, Portada().NivelBloqueo());
    }

    [Fact]
    public void Nivel2CompletaLaSerieABAB()
    {
        Abrir(2);
        PiezaLogicaDoble d = Crear.PiezaActual.GetComponent<PiezaLogicaDoble>();
        GameObject primera = d.gameObject;
        // The test expects this first drop onto the fourth slot to be wrong, and the whole first
        // board to be gone 2 seconds later.
        Comandos.Arrastrar(d.PiezaPosible1, d.Pieza4.transform.position);
        Assert.Equal(1, Efectos("Cancel"));
        Engine.Run(2f);
        Assert.True(primera == null);
        for (int ronda = 1; ronda <= 12; ronda++)
        {
            d = Crear.PiezaActual.GetComponent<PiezaLogicaDoble>();
            GameObject[] huecos = { d.Pieza1, d.Pieza2, d.Pieza3, d.Pieza4 };
            // Empty slots are those whose SpriteRenderer is off.
            int[] vacios = Enumerable.Range(0, 4).Where(i => !huecos[i].GetComponent<SpriteRenderer>().enabled).ToArray();
            // Rounds 1 to 5 leave slots 2 and 3 empty. Later rounds leave exactly one, and the
            // comparison fails on any other count.
            Assert.Equal(ronda <= 5 ? new[] { 2, 3 } : new[] { vacios[0] }, vacios);
            foreach (int i in vacios)
            {
                GameObject pieza = new[] { d.PiezaPosible1, d.PiezaPosible2 }.Single(p => p.GetComponent<Pieza>().ID == huecos[i].GetComponent<Pieza>().ID);
                // A B A B: la que falta es la de su pareja
                Assert.Equal(Dibujo(huecos[i ^ 2]), Dibujo(pieza));
                Comandos.Arrastrar(pieza, huecos[i].transform.position);
            }
            Assert.Equal(ronda, Crear.contador);
            Engine.Run(2f);
        }
        Superado(2);
    }

    [Fact]
    public void Nivel3TocaLosIntrusos()
    {
        Abrir(3);
        Engine.Run(0.6f);
        List<Sprite> tema = Tema().Select(Dibujo).ToList();
        for (int ronda = 1; ronda <= 10; ronda++)
        {
            GameObject[] sitios = Crear.PiezaActual.GetComponent<PiezaLogicaIntruso>()._Piezas;
            // Primero un dibujo repetido y otro que sale dos veces; después dibujos de otro tema
            GameObject[] intrusos = sitios.Where(s => ronda <= 4 ? sitios.Count(o => Dibujo(o) == Dibujo(s)) == 2 : !tema.Contains(Dibujo(s))).ToArray();
            Assert.Equal(2, intrusos.Length);
            if (ronda == 1)
            {
                // Touching a non-intruder gives Cancel. Touching one intruder twice and then
                // waiting must leave the counter at 0, so only the other intruder is touched
                // afterwards.
                Comandos.Tocar(sitios.First(s => !intrusos.Contains(s)));
                Assert.Equal(1, Efectos("Cancel"));
                Comandos.Tocar(intrusos[0]);
                Comandos.Tocar(intrusos[0]);
                Engine.Run(2f);
                Assert.Equal(0, Crear.contador);
                intrusos = intrusos.Skip(1).ToArray();
            }
            foreach (GameObject intruso in intrusos) Comandos.Tocar(intruso);
            Engine.Run(3.2f);
            Assert.Equal(ronda, Crear.contador);
        }
        Superado(3);
    }

    [Fact]
    public void Nivel4CuentaLosDibujosYTocaElNumero()
    {
        Abrir(4);
        List<GameObject> tema = Tema();
        HashSet<string> preguntas = new HashSet<string>();
        // Round 0 is a deliberate wrong answer, followed by 15 rounds answered correctly.
        for (int ronda = 0; ronda <= 15; ronda++)
        {
            PiezaLogicaCantidad l = Crear.PiezaActual.GetComponent<PiezaLogicaCantidad>();
            List<Sprite> vistos = l.Piezas.Where(p => p.activeInHierarchy).Select(Dibujo).ToList();
            // Cada ronda los dibujos vuelven a verse: su Animator ya no dice desaparecer
            Assert.All(l.Piezas.Where(p => p.activeInHierarchy), p => Assert.False(p.GetComponent<Animator>().GetBool("desaparecer")));
            string titulo = Texto(l.Titulo);
            // This is the theme piece whose uppercased Spanish name equals the title, or null if
            // the title names none.
            GameObject nombrada = tema.FirstOrDefault(p => p.GetComponent<Pieza>().Nombre_Spanish.ToUpper() == titulo);
            int n;
            // There are three kinds of question. With no title, count the one sprite shown. With
            // an animal's name, count that animal. With ANIMALES, count every theme sprite shown.
            if (!l.Titulo.activeInHierarchy)
            {
                preguntas.Add("repetido");
                Assert.Single(vistos.Distinct());
                n = vistos.Count;
            }
            else if (nombrada != null)
            {
                preguntas.Add("nombrado");
                n = vistos.Count(s => s == Dibujo(nombrada));
            }
            else
            {
                preguntas.Add("tema");
                Assert.Equal("ANIMALES", titulo);
                n = vistos.Count(s => tema.Any(p => Dibujo(p) == s));
            }
            if (ronda == 0)
            {
                // n % 9 + 1 never equals n for n from 1 to 9. For example, 3 gives 4 and 9 gives
                // 1.
                Orden("tocar Cifra" + (n % 9 + 1));
                Assert.Equal(1, Efectos("Cancel"));
                // A wrong answer sets the first piece to disappear. After 2.2 seconds, the next
                // round's pieces must show again.
                Assert.True(l.Piezas[0].GetComponentInChildren<Animator>().GetBool("desaparecer"));
                Engine.Run(2.2f);
                continue;
            }
            Orden("tocar Cifra" + n);
            Assert.Equal(ronda, Crear.contador);
            AudioSource voz = Comandos.Buscar("Cifra" + n).GetComponent<AudioSource>();
            Assert.True(voz.isPlaying);
            // For example, n = 3 expects the clip tres_castellano.
            Assert.Equal(Palabras[n] + "_castellano", voz.clip.name);
            Engine.Run(2.2f);
        }
        // All three kinds of question must have come up during the rounds.
        Assert.Equal(3, preguntas.Count);
        Superado(4);
    }

    static int[] Cuentas(PiezaLogicaSuma l)
    {
        // Counts the active pieces within 1.5 units in x of each box, in the order first addend,
        // second addend, result.
        return new[] { l.Cuadro1, l.Cuadro2, l.CuadroResultado }
            .Select(c => l.Piezas.Count(p => p.activeInHierarchy && System.Math.Abs(p.transform.position.x - c.transform.position.x) < 1.5f)).ToArray();
    }

    // El número que falta según los dibujos que se ven y dónde está el interrogante.
    static int Falta(PiezaLogicaSuma l)
    {
        int[] c = Cuentas(l);
        float x = l.Interrogante.transform.position.x;
        // The x positions are compared exactly. With counts 2, 3, 5: a ? over Cuadro1 gives 5 - 3
        // = 2, over Cuadro2 gives 5 - 2 = 3, and anywhere else gives 2 + 3 = 5.
        return x == l.Cuadro1.transform.position.x ? c[2] - c[1] : x == l.Cuadro2.transform.position.x ? c[2] - c[0] : c[0] + c[1];
    }

    [Fact]
    public void Nivel5TocaElNumeroQueFaltaEnLaSuma()
    {
        Abrir(5);
        PiezaLogicaSuma l = Crear.PiezaActual.GetComponent<PiezaLogicaSuma>();
        // Touching the first box names and voices its count. For example, 4 gives cuatro and
        // cuatro_castellano.
        int a = Cuentas(l)[0];
        Orden("tocar Cuadro1");
        Assert.Equal(Palabras[a], Texto(Crear.Nombre), true);
        Assert.Equal(Palabras[a] + "_castellano", l.Cuadro1.GetComponent<AudioSource>().clip.name);
        Orden("tocar Cifra" + (Falta(l) % 9 + 1));
        Assert.Equal(2, Efectos("Cancel"));
        Engine.Run(2.2f);
        for (int ronda = 1; ronda <= 12; ronda++)
        {
            // In rounds 1 to 5 the ? stands over the result.
            Assert.True(ronda > 5 || l.Interrogante.transform.position.x == l.CuadroResultado.transform.position.x);
            int n = Falta(l);
            Orden("tocar Cifra" + n);
            Assert.Equal(ronda, Crear.contador);
            int[] c = Cuentas(l);
            // Once answered, the ? is hidden and the shown counts add up.
            Assert.False(l.Interrogante.activeInHierarchy);
            Assert.Equal(c[0] + c[1], c[2]);
            Assert.Equal(Palabras[n], Texto(Crear.Nombre), true);
            Engine.Run(2.2f);
        }
        // Level 5 is the last. Instead of the level list, the game returns to Portada with level 6
        // unlocked.
        Engine.Run(5f);
        Assert.Equal("Portada", SceneManager.GetActiveScene().name);
        Assert.Equal(6, DatosJuego.CentroDatos().NivelBloqueo());
    }

    [Fact]
    public void EnCatalanElNumeroDiceYEscribeSuNombreEnCatalan()
    {
        Abrir(5, 1);
        PiezaLogicaSuma l = Crear.PiezaActual.GetComponent<PiezaLogicaSuma>();
        int n = Falta(l);
        Orden("tocar Cifra" + n);
        // Only the text is Catalan. The clip keeps the Spanish word with a _catalan suffix, so 4
        // gives quatre and cuatro_catalan.
        string[] catalan = { "", "un", "dos", "tres", "quatre", "cinc", "sis", "set", "vuit", "nou" };
        Assert.Equal(catalan[n], Texto(Crear.Nombre), true);
        Assert.Equal(Palabras[n] + "_catalan", Comandos.Buscar("Cifra" + n).GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void LaPausaVuelveALaListaDeNiveles()
    {
        Abrir(1);
        GameObject tablero = Crear.PiezaActual;
        Orden("tocar Ajustes");
        // IrNiveles from the pause panel destroys the board after 2.5 seconds and shows the list,
        // with nothing new unlocked.
        Orden("tocar IrNiveles");
        Engine.Run(2.5f);
        Assert.True(tablero == null);
        Assert.Equal(new Vector3(0f, 0f, 1f), Comandos.Buscar("Niveles").transform.position);
        Assert.Equal(1, DatosJuego.CentroDatos().NivelBloqueo());
        Orden("tocar Nivel1");
        Engine.Run(1f);
        Assert.Equal("Logicas", SceneManager.GetActiveScene().name);
        // Reopened, the level starts again at round 1.
        Assert.Equal(1, Crear.contador);
        Orden("tocar Ajustes");
        Orden("tocar IrNiveles");
        Engine.Run(2.5f);
        Orden("tocar IrPortada");
        // IrPortada is expected to switch scene with no wait.
        Assert.Equal("Portada", SceneManager.GetActiveScene().name);
    }
}
