/// <summary>
/// The piece themes (each with its folder in Resources/Piezas).
/// </summary>
public enum TipoPiezas
{
	ANIMALES,
	LETRAS,
	NUMEROS,
	FORMAS,
	ROPA,
	CASA,
	COLEGIO,
	COMIDA,
	TRANSPORTE,
	INSTRUMENTOS,
	COLORES,
	NATURALEZA
}
