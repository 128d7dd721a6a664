/*
 * A one-frame launch state. Entering clears the jump flag and sets the upward velocity. The next
 * exit check hands over to the air state with fromJump set.
 */
using UnityEngine;

public class StateJump : CharacterAction
{

    public override void EnterState(Character character)
    {
        character.jumpInput = false;

        // v = sqrt(2·g·h) rises exactly jumpHeight under upGravity. For example, g 20 and h 2 give
        // about 8.94.
        character.rb.velocity = new Vector3(character.rb.velocity.x, 
            Mathf.Sqrt(2 * character.gravitySettings.upGravity * character.info.jumpHeight), 
            character.rb.velocity.z);
    }

    public override void ExitConditions(Character character)
    {
        character.stateAir.fromJump = true;
        character.TransitionToState(character.stateAir);
    }

    public override void Update(Character character)
    {
        
    }
}
