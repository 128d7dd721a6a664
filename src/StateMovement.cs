/*
 * Grounded walking state. Horizontal velocity comes straight from the move input times
 * movementSpeed, and times runMultiplier while running. The state leaves for jump, air or idle,
 * checked in that order.
 */
using UnityEngine;

public class StateMovement : CharacterAction
{
    public override void EnterState(Character character)
    {
        
    }

    public override void ExitConditions(Character character)
    {
        if(character.jumpInput)
        {
            character.TransitionToState(character.stateJump);
            return;
        }

        if (!character.CheckGrounded())
        {
            character.stateAir.fromJump = false;
            character.TransitionToState(character.stateAir);
            return;
        }

        if (character.moveInput == Vector3.zero)
        {
            character.TransitionToState(character.stateIdle);
            return;
        }
    }

    public override void Update(Character character)
    {
        float verticalVelocity = character.rb.velocity.y;
        // There is no acceleration, so speed changes at once. An input length of 1, speed 5 and
        // multiplier 2 give 10 units/s.
        character.rb.velocity = character.moveInput * character.info.movementSpeed * (character.runInput ? character.info.runMultiplier : 1);
        // Restores the vertical velocity that the line above replaced with moveInput.y times
        // speed.
        character.rb.velocity = new Vector3(character.rb.velocity.x, verticalVelocity, character.rb.velocity.z);
    }
}
