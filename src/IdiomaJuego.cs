/// <summary>
/// The game's languages. DatosJuego stores them in PlayerPrefs as 0, 1 and 2.
/// </summary>
public enum IdiomaJuego
{
	SPANISH = 0,
	CATALAN = 1,
	ENGLISH = 2,
	// Otro nombre para el castellano: es el mismo valor que SPANISH
	CASTELLANO = SPANISH
}
