/// <summary>
/// The 6-card memory board (the logic is in Memoria).
/// </summary>
public class Memoria6 : Memoria
{
}
