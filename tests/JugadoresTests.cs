/*
 * Checks per-player progress kept by DatosJuego on the Memoria game with the Ropa theme. A
 * player's unlocked level follows ActualizarProgreso, and new players start either empty or from
 * the current player. All players survive Reiniciar. A player can be turned into a dictionary and
 * back through ConvertirUsuario. Each test starts from AbrirPortada, which opens the scene, waits
 * half a second, and picks game and theme before any progress is read.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

public class JugadoresTests : Motor
{
    static DatosJuego AbrirPortada()
    {
        AbrirEscena("Portada");
        UnityEngine.Engine.Run(0.5f);
        DatosJuego datos = DatosJuego.CentroDatos();
        datos.setTipoJuego(TipoJuego.MEMORIA);
        datos.setTipoPiezas(TipoPiezas.ROPA);
        return datos;
    }

    [Fact]
    public void CadaJugadorGuardaSuProgresoYSePuedeCambiarCrearYBorrar()
    {
        DatosJuego datos = AbrirPortada();
        Assert.Equal("primero", datos.IdUsuarioActual);
        datos.ActualizarProgreso(2);
        // Finishing level 2 unlocks level 3, so NivelBloqueo is one past the highest level
        // finished.
        Assert.Equal(3, datos.NivelBloqueo());

        // Uno nuevo por defecto empieza sin progreso
        datos.CrearUsuarioNuevoInternoDefecto("segundo");
        Assert.Equal(1, datos.NivelBloqueo());
        datos.ActualizarProgreso(1);
        Assert.Equal(2, datos.NivelBloqueo());

        // Uno nuevo a partir del actual se lleva su progreso, y cada cual sigue por su lado
        datos.CrearUsuarioNuevoInterno("tercero");
        datos.ActualizarProgreso(4);
        Assert.Equal(5, datos.NivelBloqueo());
        datos.CargarUsuario("primero");
        // Each player keeps their own level: primero is back at 3 after tercero reached 5.
        Assert.Equal(3, datos.NivelBloqueo());

        Reiniciar();
        datos = AbrirPortada();
        Assert.Equal("primero", datos.IdUsuarioActual);
        Assert.Equal(3, datos.NivelBloqueo());
        Assert.Equal(new[] { "primero", "segundo", "tercero" },
            datos.ListaUsuarios.listaUsuarios.Select(u => u.IdUsuario).OrderBy(i => i));
        datos.CargarUsuario("segundo");
        Assert.Equal(2, datos.NivelBloqueo());
        datos.CargarUsuario("tercero");
        Assert.Equal(5, datos.NivelBloqueo());

        datos.BorrarDatosActuales();
        Assert.Equal(1, datos.NivelBloqueo());
        Assert.Empty(datos.ObtenerDatosUsuario("tercero").Memorias);
        datos.CargarUsuario("nadie");
        // An unknown id leaves the current player unchanged.
        Assert.Equal("tercero", datos.IdUsuarioActual);
    }

    [Fact]
    public void UnJugadorPasaAUnDiccionarioYVuelveConSuId()
    {
        DatosJuego datos = AbrirPortada();
        datos.ActualizarProgreso(3);
        DatosUsuario primero = datos.ObtenerDatosUsuario("primero");
        Dictionary<string, object> dict = datos.ObtenerDictUsuario(primero);
        Assert.Equal(new[] { "Nombre", "Puzzles", "Memorias", "Logicas" }, dict.Keys);

        // Vuelve como lo da un lector de JSON: listas de object
        Dictionary<string, object> leido = dict.ToDictionary(p => p.Key,
            p => p.Value is List<string> l ? (object)l.Cast<object>().ToList() : p.Value);
        // Switching to another player first shows that ConvertirUsuario takes the id from its
        // argument, not from the current player.
        datos.CrearUsuarioNuevoInternoDefecto("otro");
        DatosUsuario vuelto = datos.ConvertirUsuario(leido, "primero");
        Assert.Equal("primero", vuelto.IdUsuario);
        Assert.Equal("KID", vuelto.Nombre);
        Assert.Equal(primero.Memorias, vuelto.Memorias);
        // Finishing level 3 on Ropa records ROPA-4, the next level of that theme.
        Assert.Contains("ROPA-4", vuelto.Memorias);
        Assert.Equal(primero.Puzzles, vuelto.Puzzles);
        Assert.Equal(primero.Logicas, vuelto.Logicas);
    }
}
