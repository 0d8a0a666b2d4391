/// <summary>
/// The 16-card memory board (the logic is in Memoria).
/// </summary>
public class Memoria16 : Memoria
{
}
