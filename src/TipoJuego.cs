// Tipos de juego que se pueden elegir en el menú
public enum TipoJuego
{
	PUZZLE,
	MEMORIA,
	LOGICA
}
