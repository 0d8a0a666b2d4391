/*
 * Drives the Portada menu scene: the staged appearance of its parts after loading, moving between
 * panels and back again, the users button animation and level locks taken from saved progress. The
 * helpers find objects by name through Comandos.Buscar. Oculto reads the Animator bool
 * "desaparecer" and Posicion reads the world position. Each test loads Portada and advances engine
 * time between commands so panel animations settle before the next check.
 */
using System.IO;
using System.Linq;
using Ejemplo;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Motor
{
    static void Orden(string linea) { Comandos.Ejecutar(linea); }

    /// <summary>
    /// Hidden here means the Animator's "desaparecer" parameter is set, not that the object is
    /// inactive, so hidden buttons can still be found by name.
    /// </summary>
    static bool Oculto(string nombre) { return Comandos.Buscar(nombre).GetComponent<Animator>().GetBool("desaparecer"); }

    static Vector3 Posicion(string nombre) { return Comandos.Buscar(nombre).transform.position; }

    /// <summary>
    /// The candado child of a level button is active while that level is locked.
    /// </summary>
    static BotonNivel Nivel(int n) { return Comandos.Buscar("Nivel" + n).GetComponent<BotonNivel>(); }

    [Fact]
    public void LaPortadaAbreSusPartesUnaTrasOtraYCreaElPrimerJugador()
    {
        // The stored language setting is written before the scene loads, and the test expects it
        // to come out as CATALAN with the Catalan title.
        PlayerPrefs.SetInt("Idioma", 1);
        AbrirEscena("Portada");
        Assert.Equal("Portada", SceneManager.GetActiveScene().name);
        // The first start creates the user "primero" and writes datos.dat into this test's own
        // data folder.
        Assert.Equal("primero", DatosJuego.CentroDatos().IdUsuarioActual);
        Assert.True(File.Exists(Path.Combine(carpeta, "datos.dat")));
        // The parts appear in stages: Chica after 0.35 s, Play by 1.25 s and Flecha by 2.55 s in
        // total.
        Engine.Step();
        Assert.Null(Activo("Chica"));
        Engine.Run(0.35f);
        Assert.NotNull(Activo("Chica"));
        Assert.Null(Activo("Play"));
        Engine.Run(0.9f);
        Assert.NotNull(Activo("Play"));
        Assert.Null(Activo("Flecha"));
        Engine.Run(1.3f);
        Assert.NotNull(Activo("Flecha"));
        Assert.Equal(IdiomaJuego.CATALAN, DatosJuego.CentroDatos().Idioma);
        Assert.Equal("Aprèn jugant", Activo("Titulo").GetComponent<TMPro.TextMeshPro>().text);
    }

    [Fact]
    public void ElMenuLlevaALosNivelesYVolverRetrocedeUnPanelCadaVez()
    {
        AbrirEscena("Portada");
        Engine.Run(3f);
        Orden("tocar Play");
        Engine.Run(1.5f);
        Assert.Equal(Vector3.zero, Posicion("ParteCentral"));
        Assert.False(Oculto("Memorias"));
        Assert.True(Comandos.Buscar("Volver").activeInHierarchy);
        Orden("tocar Memorias");
        Engine.Run(2.5f);
        Assert.Equal(TipoJuego.MEMORIA, DatosJuego.CentroDatos().getTipoJuego());
        Assert.Equal(Vector3.zero, Posicion("Secciones"));
        Assert.True(Oculto("Memorias"));
        Assert.False(Oculto("Animales"));
        Orden("tocar FlechaDerecha");
        Engine.Run(3f);
        // The right arrow moves the section list to its second and last page, where Cuerpo
        // replaces Animales.
        Assert.Equal("2/2", Comandos.Buscar("Pagina").GetComponent<TMPro.TextMeshPro>().text);
        Assert.True(Oculto("Animales"));
        Assert.False(Oculto("Cuerpo"));
        Orden("tocar FlechaIzquierda");
        Engine.Run(3f);
        Assert.False(Oculto("Animales"));
        Orden("tocar Animales");
        Engine.Run(3f);
        Assert.Equal(TipoPiezas.ANIMALES, DatosJuego.CentroDatos().getTipoPiezas());
        Assert.Equal(Vector3.zero, Posicion("Niveles"));
        Assert.False(Oculto("Nivel5"));

        // Each Volver slides the current panel back out to the right, to x = 60 for Niveles and x
        // = 40 for Secciones, and brings the previous panel to the origin.
        Orden("tocar Volver");
        Engine.Run(2.5f);
        Assert.Equal(Vector3.zero, Posicion("Secciones"));
        Assert.Equal(new Vector3(60f, 0f, 0f), Posicion("Niveles"));
        Orden("tocar Volver");
        Engine.Run(1.5f);
        Assert.Equal(Vector3.zero, Posicion("ParteCentral"));
        Assert.Equal(new Vector3(40f, 0f, 0f), Posicion("Secciones"));
        Orden("tocar Volver");
        Engine.Run(3f);
        Assert.Equal(Vector3.zero, Posicion("Portada"));
        Assert.False(Oculto("Play"));
        // Volver itself disappears once the Portada panel is back.
        Assert.Null(Activo("Volver"));
    }

    // Usuarios esconde los tres botones de abajo uno tras otro y vuelven a salir; su Animator se
    // enciende dos segundos después de que el botón aparece.
    [Fact]
    public void UsuariosEscondeLosBotonesDeAbajoYVuelvenASalir()
    {
        AbrirEscena("Portada");
        Engine.Run(3f);
        // Usuarios has its Animator switched off three seconds after load.
        Assert.False(Comandos.Buscar("Usuarios").GetComponent<Animator>().enabled);
        Orden("tocar Usuarios");
        // The three bottom buttons hide one after another: Ajustes by 0.1 s, then PiezasBoton and
        // Usuarios by 0.5 s, and all three are back by 1.5 s.
        Engine.Run(0.1f);
        Assert.True(Oculto("Ajustes"));
        Assert.False(Oculto("PiezasBoton") || Oculto("Usuarios"));
        Engine.Run(0.4f);
        Assert.True(Oculto("PiezasBoton") && Oculto("Usuarios"));
        Engine.Run(1f);
        Assert.False(Oculto("Ajustes") || Oculto("PiezasBoton") || Oculto("Usuarios"));
        Assert.True(Comandos.Buscar("Usuarios").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void LaListaDeNivelesBloqueaDesdeElProgresoGuardado()
    {
        AbrirEscena("Portada");
        Engine.Run(3f);
        Orden("tocar Play");
        Engine.Run(1.5f);
        Orden("tocar Logicas");
        Engine.Run(2.5f);
        Orden("tocar Formas");
        Engine.Run(3f);
        // A fresh player has only level 1 open for Formas.
        Assert.False(Nivel(1).candado.activeInHierarchy);
        Assert.True(Nivel(2).candado.activeInHierarchy);
        Assert.True(Nivel(5).candado.activeInHierarchy);

        // Touching a locked level shows the Bloqueo tutorial with Dino and hides the level
        // buttons, and the scene does not change.
        Orden("tocar Nivel2");
        Engine.Run(1.5f);
        Assert.True(Comandos.Buscar("Bloqueo").GetComponent<TutorialBloqueo>().Visible());
        Assert.False(Comandos.Buscar("Dino").GetComponent<Animator>().GetBool("desaparecer"));
        Assert.Null(Activo("Nivel1"));
        // Volver does not move the Niveles panel while the Bloqueo tutorial is showing.
        Orden("tocar Volver");
        Assert.Equal(Vector3.zero, Posicion("Niveles"));
        Orden("tocar Bloqueo");
        Engine.Run(1.5f);
        Assert.False(Comandos.Buscar("Bloqueo").GetComponent<TutorialBloqueo>().Visible());
        Assert.True(Comandos.Buscar("Dino").GetComponent<Animator>().GetBool("desaparecer"));
        Assert.NotNull(Activo("Nivel1"));
        Assert.Equal("Portada", SceneManager.GetActiveScene().name);

        // Completing level 2 opens level 3, and after the list is rebuilt exactly one
        // current-level effect sits under the Nivel3 button.
        DatosJuego.CentroDatos().ActualizarProgreso(2);
        Orden("tocar Volver");
        Engine.Run(2.5f);
        Orden("tocar Formas");
        Engine.Run(3f);
        Assert.False(Nivel(3).candado.activeInHierarchy);
        Assert.True(Nivel(4).candado.activeInHierarchy);
        GameObject efecto = Engine.SceneObjects.Single(go => go.name == "EfectoLevelActual(Clone)");
        Assert.Equal("Nivel3", efecto.transform.parent.name);
        Assert.True(efecto.activeInHierarchy);
    }
}
