// Temas de las piezas (cada uno con su carpeta en Resources/Piezas)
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
