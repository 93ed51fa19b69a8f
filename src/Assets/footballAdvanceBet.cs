/// <summary>
/// Declares nothing of its own, so it behaves as cardGameAdvance.
/// </summary>
public class footballAdvanceBet : cardGameAdvance
{
}
