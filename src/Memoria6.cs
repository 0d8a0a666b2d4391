// Tablero de memoria de 6 cartas (la lógica está en Memoria)
public class Memoria6 : Memoria
{
}
