/// <summary>
/// The 12-card memory board (the logic is in Memoria).
/// </summary>
public class Memoria12 : Memoria
{
}
