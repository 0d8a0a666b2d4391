// Tablero de memoria de 16 cartas (la lógica está en Memoria)
public class Memoria16 : Memoria
{
}
