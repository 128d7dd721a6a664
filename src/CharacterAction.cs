/// <summary>
/// Base for character states: EnterState runs once on transition, then exit checks and updates run
/// every frame.
/// </summary>
public abstract class CharacterAction
{
    public string name;

    public abstract void EnterState(Character character);
    public abstract void Update(Character character);
    public abstract void ExitConditions(Character character);
}
