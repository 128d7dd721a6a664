/// <summary>
/// Whose cards an instant card may hit: one of the player's own, one of the opponent's, or every
/// card on both boards.
/// </summary>
public enum TargetPlayer
{
    YouOne,
    OtherOne,
    All
}
