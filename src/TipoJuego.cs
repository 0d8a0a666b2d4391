/// <summary>
/// The game types that can be picked in the menu.
/// </summary>
public enum TipoJuego
{
	PUZZLE,
	MEMORIA,
	LOGICA
}
