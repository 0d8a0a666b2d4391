/*
 * Serializable containers for user records, each holding an id, a name and three lists of strings.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DatosUsuarios {

	[SerializeField]
	public List<DatosUsuario> listaUsuarios;

    public DatosUsuarios()
    {
        listaUsuarios = new List<DatosUsuario>();
    }

    public DatosUsuarios(List<DatosUsuario> lista)
    {
        // Keeps the caller's list reference itself, so a null argument leaves the list null.
        listaUsuarios = lista;
    }

}

[System.Serializable]
public class DatosUsuario
{
    public string IdUsuario;
    public string Nombre;
    public List<string> Puzzles;
    public List<string> Memorias;
    public List<string> Logicas;

    public DatosUsuario()
    {

    }
}
