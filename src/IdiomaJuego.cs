// Idiomas del juego. DatosJuego los guarda en PlayerPrefs como 0, 1 y 2
public enum IdiomaJuego
{
	SPANISH = 0,
	CATALAN = 1,
	ENGLISH = 2,
	// Otro nombre para el castellano: es el mismo valor que SPANISH
	CASTELLANO = SPANISH
}
