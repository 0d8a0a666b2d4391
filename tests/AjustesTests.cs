/*
 * Drives the Portada settings panel through Comandos text commands and checks the result on scene
 * components: language, font and volume. After Reiniciar it checks that those choices come back. A
 * second test builds its own audio objects with Volumen components. It checks the volume each kind
 * of sound gets at a setting of 0.5 and at 0, and which setting lets a game's own voice play.
 * AbrirPortada waits 3 seconds of engine time after opening the scene. The helpers read state only
 * from active objects found in the scene.
 */
using System.Linq;
using Ejemplo;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AjustesTests : Motor
{
    static void AbrirPortada()
    {
        AbrirEscena("Portada");
        Engine.Run(3f);
    }

    /// <summary>
    /// The cast to T[] works because FindObjectsOfType builds its array with the requested element
    /// type. Inactive objects are left out.
    /// </summary>
    static T[] Todos<T>() where T : Component { return (T[])Object.FindObjectsOfType(typeof(T)); }

    static void TodasLasFuentes(string fuente)
    {
        // Passes when no Formato is found at all, since Assert.All accepts an empty collection.
        Assert.All(Todos<Formato>(), f => Assert.Equal(fuente, f.GetComponent<TMP_Text>().font.name));
    }

    static void TodosLosSonidos(float musica, float fx)
    {
        Assert.Equal(musica, Camera.main.GetComponent<AudioSource>().volume);
        // Music is read from the main camera's AudioSource. Only Volumen components marked FX are
        // held to the effects volume.
        Assert.All(Todos<Volumen>().Where(v => v.FX), v => Assert.Equal(fx, v.GetComponent<AudioSource>().volume));
    }

    [Fact]
    public void ElPanelDeAjustesCambiaIdiomaVolumenYFuenteYLosGuarda()
    {
        AbrirPortada();
        // Con el panel cerrado sus botones no se ven, y no se pueden tocar
        Assert.Contains("oculto", Assert.Throws<System.ArgumentException>(() => Comandos.Ejecutar("tocar Sonido")).Message);
        // The volume preference is expected to start at 1 when the Portada first opens.
        Assert.Equal(1f, PlayerPrefs.GetFloat("Volumen"));
        GameObject play = Comandos.Buscar("Play");
        Comandos.Ejecutar("tocar Ajustes");
        Assert.False(Comandos.Buscar("Ajustes").GetComponent<Animator>().GetBool("cerrar"));
        // Play is touched while the panel is open. The test expects Play's collider to be switched
        // off and the Portada to stay at the origin.
        Comandos.Ejecutar("tocar Play");
        Engine.Run(1f);
        Assert.False(play.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal(Vector3.zero, Comandos.Buscar("Portada").transform.position);

        Comandos.Ejecutar("ajustar DeslizadorIdioma 1");
        // A slider value of 1 is Catalan: the flag sprite changes and every Idioma text shows its
        // Catalan string.
        Assert.Equal("bandera_ca", Comandos.Buscar("Bandera").GetComponent<Image>().sprite.name);
        Assert.All(Todos<Idioma>(), i => Assert.Equal(i.Catalan, i.GetComponent<TMP_Text>().text));
        Comandos.Ejecutar("ajustar Caligrafia 0");
        TodasLasFuentes("comic SDF");
        // Touching Fuente switches the font to Escolar_G SDF. After Reiniciar, the Caligrafia
        // toggle is expected to be on with that same font.
        Comandos.Ejecutar("tocar Fuente");
        TodasLasFuentes("Escolar_G SDF");
        // El volumen queda guardado, y lo toman los sonidos de la escena que se carga después
        Comandos.Ejecutar("ajustar DeslizadorVolumen 0.5");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Volumen"));
        Comandos.Ejecutar("tocar CerrarAjustes");
        Assert.True(Comandos.Buscar("Ajustes").GetComponent<Animator>().GetBool("cerrar"));
        Assert.True(play.GetComponent<CircleCollider2D>().enabled);
        AbrirPortada();
        // After the scene is reopened, music takes the saved 0.5 while effects stay at 0.3.
        TodosLosSonidos(0.5f, 0.3f);
        Comandos.Ejecutar("tocar Ajustes");
        // Sonido mutes: the Cruz shows and every sound drops to 0.
        Comandos.Ejecutar("tocar Sonido");
        Assert.True(Comandos.Buscar("Cruz").activeInHierarchy);
        TodosLosSonidos(0f, 0f);

        Reiniciar();
        AbrirPortada();
        Assert.Equal(IdiomaJuego.CATALAN, DatosJuego.CentroDatos().Idioma);
        Assert.Equal(1f, Comandos.Buscar("DeslizadorIdioma").GetComponent<Slider>().value);
        Assert.All(Todos<Idioma>(), i => Assert.Equal(i.Catalan, i.GetComponent<TMP_Text>().text));
        Assert.True(Comandos.Buscar("Caligrafia").GetComponent<Toggle>().isOn);
        TodasLasFuentes("Escolar_G SDF");
        // Mute is what was saved, so the slider reads 0 rather than the earlier 0.5.
        Assert.Equal(0f, Comandos.Buscar("DeslizadorVolumen").GetComponent<Slider>().value);
        Assert.True(Comandos.Buscar("Cruz").activeInHierarchy);
        TodosLosSonidos(0f, 0f);

        // Quitar el silencio vuelve al volumen entero, no al que había antes
        Comandos.Ejecutar("tocar Ajustes");
        Comandos.Ejecutar("tocar Sonido");
        Assert.False(Comandos.Buscar("Sonido").GetComponent<BotonSonido>().cruz.activeInHierarchy);
        Assert.Equal(1f, DatosJuego.CentroDatos().Volumen);
        TodosLosSonidos(1f, 0.3f);
    }

    [Fact]
    public void VolumenDaElAjusteAlaMusicaFijaLosFXYCallaConCero()
    {
        AbrirPortada();
        DatosJuego.CentroDatos().CambiarVolumen(0.5f, 0.5f);
        AudioSource musica = Sonido("Musica", false);
        AudioSource fx = Sonido("Fx", true);
        AudioSource error = Sonido("Error", true);
        error.gameObject.AddComponent<FXerror>();
        AudioSource errorSinFx = Sonido("ErrorSinFx", false);
        errorSinFx.gameObject.AddComponent<FXerror>();
        GameObject voz = new GameObject("Voz");
        voz.AddComponent<AudioSource>().clip = new AudioClip { name = "voz" };
        voz.AddComponent<SonidoPiezaLogicaCantidad>();
        // Volumes are read only after one Engine.Step, once the newly added components have run.
        Engine.Step();
        // The expected order is music, FX, FX with FXerror, and FXerror without FX. The last one
        // follows the setting as music does.
        Assert.Equal(new[] { 0.5f, 0.3f, 0.12f, 0.5f },
            new[] { musica.volume, fx.volume, error.volume, errorSinFx.volume });
        // Los sonidos propios de los juegos solo suenan con el volumen entero
        voz.SendMessage("OnTouchDown", SendMessageOptions.DontRequireReceiver);
        Assert.False(voz.GetComponent<AudioSource>().isPlaying);

        DatosJuego.CentroDatos().CambiarVolumen(0f, 0f);
        // ActualizarVolumenEscena applies the zero setting to sounds already in the scene. At 0,
        // even the FX sounds, which otherwise stay at 0.3, go silent.
        DatosJuego.CentroDatos().ActualizarVolumenEscena();
        Assert.All(new[] { musica, fx, error, errorSinFx }, a => Assert.Equal(0f, a.volume));

        DatosJuego.CentroDatos().CambiarVolumen(1f, 0.5f);
        voz.SendMessage("OnTouchDown", SendMessageOptions.DontRequireReceiver);
        // The same touch, now at full volume, starts the voice.
        Assert.True(voz.GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>
    /// Builds one sound object: an AudioSource plus a Volumen with the given FX flag. It returns
    /// the AudioSource that the test reads.
    /// </summary>
    static AudioSource Sonido(string nombre, bool fx)
    {
        GameObject go = new GameObject(nombre);
        AudioSource a = go.AddComponent<AudioSource>();
        go.AddComponent<Volumen>().FX = fx;
        return a;
    }
}
