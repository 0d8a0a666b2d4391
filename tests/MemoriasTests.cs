/*
 * Plays the Memorias card game through the Motor harness. Each test either reaches a level through
 * scripted menu commands or uses Jugar to set the shared DatosJuego and open the scene directly.
 * It then touches cards and advances engine time, checking cover state, image alpha, sounds, the
 * round counter and saved progress. The helpers read everything back from the live scene by
 * component or object name. The two static tables give the expected cards and rounds for levels 1
 * to 5, indexed by level minus one.
 */
using System.Linq;
using Ejemplo;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MemoriasTests : Motor
{
    /// <summary>
    /// Covered cards per round by level, so level 3 (index 2) expects 16 cards, which is 8 pairs.
    /// </summary>
    static readonly int[] cartasNivel = { 6, 12, 16, 6, 12 };
    /// <summary>
    /// Rounds per level; level 1 reads 4 here, which is why a fresh level 1 counter shows "0/4".
    /// </summary>
    static readonly int[] rondasNivel = { 4, 3, 2, 4, 2 };

    // La Portada lee los datos del jugador; luego se entra en Memorias al nivel dado, con el
    // tablero ya repartido.
    static void Jugar(int nivel)
    {
        AbrirEscena("Portada");
        DatosJuego datos = DatosJuego.CentroDatos();
        // The game type, piece set and level are written between the two scene loads, so Memorias
        // opens on the level passed in without going through the menu.
        datos.setTipoJuego(TipoJuego.MEMORIA);
        datos.setTipoPiezas(TipoPiezas.ANIMALES);
        datos.EstablecerNivelActual(nivel);
        AbrirEscena("Memorias");
        Engine.Run(3f);
    }

    static PiezaMemoria[] Cartas()
    {
        // Rebuilt on every call from the Memoria component's Piezas list, so it reflects the
        // current deal, and index 0 is simply the first entry of that list.
        return Camera.main.GetComponentInChildren<Memoria>().Piezas.Select(c => c.GetComponent<PiezaMemoria>()).ToArray();
    }

    /// <summary>
    /// First throws when no other card shares the ID, so this only works while both halves of the
    /// pair are on the board.
    /// </summary>
    static PiezaMemoria Pareja(PiezaMemoria carta) { return Cartas().First(c => c != carta && c.ID == carta.ID); }

    static void Tocar(PiezaMemoria carta) { Comandos.Tocar(carta.gameObject); }

    /// <summary>
    /// Reads the image sprite's alpha; the tests treat at least 1 as face up, 100/255 as the shaded
    /// back of levels 1 to 3 and 0 as the fully hidden back of levels 4 and 5.
    /// </summary>
    static float Alfa(PiezaMemoria carta) { return carta.Imagen.GetComponent<SpriteRenderer>().color.a; }

    /// <summary>
    /// A covered card keeps its collider enabled so it can be touched, and opened or matched cards
    /// have it off, so the collider doubles as the covered flag.
    /// </summary>
    static bool Tapada(PiezaMemoria carta) { return carta.GetComponent<BoxCollider2D>().enabled; }

    /// <summary>
    /// Effects are spawned instances, so the lookup appends the "(Clone)" suffix Unity gives
    /// instantiated objects.
    /// </summary>
    static AudioSource Efecto(string nombre) { return Activo(nombre + "(Clone)").GetComponent<AudioSource>(); }

    static string Marcador() { return Activo("Marcador").GetComponent<TextMeshProUGUI>().text; }

    [Fact]
    public void DesdeLaListaDeNivelesUnNivelAbiertoCargaMemoriasEnEseNivel()
    {
        AbrirEscena("Portada");
        // The waits between touches let each menu panel finish its animation before the next
        // button is looked up.
        foreach (string orden in new[] { "esperar 3", "tocar Play", "esperar 2", "tocar Memorias", "esperar 2.5",
                                         "tocar Animales", "esperar 3", "tocar Nivel1", "esperar 3" })
            Comandos.Ejecutar(orden);
        Assert.Equal("Memorias", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Camera.main.GetComponent<CrearMemorias>().GetLevel());
        // Level 1 deals 6 covered cards, matching the first entry of cartasNivel.
        Assert.Equal(6, Cartas().Count(Tapada));
        Assert.Equal("0/4", Marcador());
    }

    [Fact]
    public void UnaParejaQuedaAbiertaYDiceSuNombreYUnaFallidaSeCierraALosDosSegundos()
    {
        Jugar(1);
        PiezaMemoria a = Cartas()[0], b = Pareja(a);
        Tocar(a);
        Tocar(b);
        // A matched pair stays open at full alpha and leaves two Check effect instances in the
        // scene.
        Assert.False(Tapada(a) || Tapada(b));
        Assert.True(Alfa(a) >= 1f);
        Assert.True(Alfa(b) >= 1f);
        Assert.Equal(2, Efectos("Check"));
        AudioSource voz = b.GetComponent<AudioSource>();
        Assert.True(voz.isPlaying);
        // The second card's voice clip is named with its ID followed by an underscore.
        Assert.StartsWith(b.ID + "_", voz.clip.name);
        // After 0.6 s the first card is playing its own "_fx" clip, and the Check effect is at
        // volume 0.3.
        Engine.Run(0.6f);
        // La primera carta repite su propio efecto bajo el nombre; el check suena como FX
        AudioSource primera = a.GetComponent<AudioSource>();
        Assert.True(primera.isPlaying);
        Assert.Equal(a.ID + "_fx", primera.clip.name);
        Assert.Equal(0.3f, Efecto("Check").volume);
        GameObject nombre = Activo("Nombre");
        Assert.Equal(new Vector3(0f, -4.27f, 1f), nombre.transform.position);
        Assert.Equal(b.Nombre, nombre.GetComponent<TextMeshPro>().text, true);

        // c is the first covered card and d the first covered card with another ID, so touching
        // both makes a failed pair; e is a third covered card used to test touches during the
        // wait.
        PiezaMemoria c = Cartas().First(Tapada), d = Cartas().First(x => Tapada(x) && x.ID != c.ID);
        PiezaMemoria e = Cartas().First(x => Tapada(x) && x != c && x != d);
        Tocar(c);
        Tocar(d);
        Assert.Equal(2, Efectos("Cancel"));
        // While the failed pair is still open, touching e leaves it covered, so the board ignores
        // touches until the pair closes.
        Tocar(e);
        Assert.True(Tapada(e));
        Assert.Equal(0.12f, Efecto("Cancel").volume);
        // At 1.9 s the pair is still open and at 2.0 s both cards are covered again, which places
        // the close at two seconds.
        Engine.Run(1.9f);
        Assert.False(Tapada(c) || Tapada(d));
        Engine.Run(0.1f);
        Assert.True(Tapada(c) && Tapada(d));
        Assert.Equal(100 / 255f, Alfa(c), 3);
        Assert.Equal(100 / 255f, Alfa(d), 3);
        Tocar(e);
        Assert.False(Tapada(e));
        Assert.True(Alfa(e) >= 1f);
    }

    // Se juega como un jugador del nivel 1 al 5, entrando en cada uno desde la lista que sale al
    // acabar el anterior: cartas y rondas de cada nivel, cartas tapadas del todo en 4 y 5.
    [Fact]
    public void LosCincoNivelesRepartenSusCartasYRondasYAlAcabarGuardanYMuestranLosNiveles()
    {
        // Only level 1 is entered directly; each later level is reached by touching its button in
        // the list shown after the previous level ends.
        Jugar(1);
        for (int nivel = 1; nivel <= 5; nivel++)
        {
            int rondas = rondasNivel[nivel - 1];
            Assert.Equal(nivel, Camera.main.GetComponent<CrearMemorias>().GetLevel());
            for (int ronda = 0; ronda < rondas; ronda++)
            {
                PiezaMemoria[] cartas = Cartas();
                Assert.Equal(cartasNivel[nivel - 1], cartas.Count(Tapada));
                Assert.True(cartas.GroupBy(c => c.ID).All(g => g.Count() == 2));
                Assert.All(cartas, c => Assert.Equal(nivel > 3 ? 0f : 100 / 255f, Alfa(c), 3));
                // Each group holds exactly the two cards of one pair, so touching First then Last
                // always matches, and the counter is checked before every pair to show it stays at
                // the current round.
                foreach (IGrouping<string, PiezaMemoria> pareja in cartas.GroupBy(c => c.ID))
                {
                    Assert.Equal(ronda + "/" + rondas, Marcador());
                    Tocar(pareja.First());
                    Tocar(pareja.Last());
                }
                // Between rounds 6 s covers the next deal, while after the last round only 2.7 s
                // pass, so the shrunken cards can be checked before anything else happens.
                Engine.Run(ronda < rondas - 1 ? 6f : 2.7f);
            }
            // Sin reparto nuevo: las cartas quedan encogidas y el nivel se da por superado
            Assert.Equal(rondas + "/" + rondas, Marcador());
            Assert.True(Cartas().All(c => c.transform.localScale == new Vector3(0f, 0f, 1f)));
            Engine.Run(1.3f);
            // Finishing level n sets the lock level to n + 1.
            Assert.Equal(nivel + 1, DatosJuego.CentroDatos().NivelBloqueo());
            Assert.Null(Activo("Marcador"));
            Engine.Run(6f);
            // After level 5 no list is shown and the game returns to Portada.
            if (nivel == 5) break;
            Assert.Equal(new Vector3(0f, 0f, 1f), Activo("Niveles").transform.position);
            Assert.False(Comandos.Buscar("Nivel" + (nivel + 1)).GetComponent<BotonNivel>().candado.activeInHierarchy);
            Comandos.Ejecutar("tocar Nivel" + (nivel + 1));
            Engine.Run(3f);
        }
        Assert.Equal("Portada", SceneManager.GetActiveScene().name);
    }

    // En los niveles 4 y 5 una pareja fallida vuelve a taparse del todo, no con sombra.
    [Fact]
    public void EnElTallerUnaParejaFallidaSeTapaSinSombra()
    {
        Jugar(4);
        // Level 4 uses the fully hidden backs, so the failed pair must return to alpha 0 rather
        // than 100/255.
        PiezaMemoria c = Cartas()[0], d = Cartas().First(x => x.ID != c.ID);
        Tocar(c);
        Tocar(d);
        Assert.True(Alfa(d) >= 1f);
        Engine.Run(2.1f);
        Assert.True(Tapada(c) && Tapada(d));
        Assert.Equal(0f, Alfa(c));
        Assert.Equal(0f, Alfa(d));
    }

    // La pausa esconde el tablero mientras una pareja fallida espera a cerrarse: al seguir, los
    // botones de la pausa ya no se tocan, las dos cartas están tapadas, el marcador no ha cambiado
    // y la siguiente pareja cuenta.
    [Fact]
    public void UnaPausaDuranteUnaParejaFallidaLaCierraYElJuegoSigue()
    {
        Jugar(1);
        PiezaMemoria c = Cartas()[0], d = Cartas().First(x => x.ID != c.ID);
        Tocar(c);
        Tocar(d);
        Comandos.Ejecutar("tocar Ajustes");
        Comandos.Ejecutar("esperar 5");
        Comandos.Ejecutar("tocar Continuar");
        Comandos.Ejecutar("esperar 0.5");
        // Touching a hidden button makes Comandos throw an ArgumentException whose message
        // contains "oculto", so the pause buttons are gone after Continuar.
        Assert.Contains("oculto", Assert.Throws<System.ArgumentException>(() => Comandos.Ejecutar("tocar IrNiveles")).Message);
        Assert.True(Tapada(c) && Tapada(d));
        Assert.Equal(100 / 255f, Alfa(c), 3);
        // The failed pair closed during the pause without counting a round.
        Assert.Equal("0/4", Marcador());
        Tocar(c);
        Tocar(Pareja(c));
        Assert.False(Tapada(c) || Tapada(Pareja(c)));
        Assert.Equal(2, Efectos("Check"));
    }

    [Fact]
    public void LaPausaDesdeUnTableroVuelveALaListaDeNivelesYDeAhiSeVaALaPortada()
    {
        Jugar(1);
        Comandos.Ejecutar("tocar Ajustes");
        // Opening the pause hides the camera's Interfaz object.
        Assert.False(Camera.main.GetComponent<OnTouch>().Interfaz.activeInHierarchy);
        Comandos.Ejecutar("tocar IrNiveles");
        Engine.Run(2.5f);
        Assert.Null(Camera.main.GetComponentInChildren<Memoria>());
        Assert.Null(Activo("Nombre"));
        Assert.Null(Activo("Marcador"));
        Assert.Equal(new Vector3(0f, 0f, 1f), Activo("Niveles").transform.position);
        // Nothing was completed, so level 2 is still locked when the list is reached from the
        // pause.
        Assert.True(Comandos.Buscar("Nivel2").GetComponent<BotonNivel>().candado.activeInHierarchy);
        // The listing returned by the "ver" command must not include a Dino entry.
        Assert.DoesNotContain("\n  Dino ", Comandos.Ejecutar("ver"));
        Comandos.Ejecutar("tocar IrPortada");
        Assert.Equal("Portada", SceneManager.GetActiveScene().name);
    }
}
