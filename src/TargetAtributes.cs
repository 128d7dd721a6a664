/// <summary>
/// Attributes a card can carry. Instant cards destroy the cards that carry their target attribute;
/// All is carried by every normal card.
/// </summary>
public enum TargetAtributes
{
    All,
    Baby,
    Hair,
    Runnable,
    Virus,
    Stickable
}
