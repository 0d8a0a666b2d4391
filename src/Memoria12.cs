// Tablero de memoria de 12 cartas (la lógica está en Memoria)
public class Memoria12 : Memoria
{
}
