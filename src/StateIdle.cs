/*
 * Grounded rest state. It damps the remaining velocity toward zero, and leaves for jump, movement
 * or air, checked in that order.
 */
using UnityEngine;
using VectorSwizzle;

public class StateIdle : CharacterAction
{
    public override void EnterState(Character character)
    {
        
    }

    public override void Update(Character character)
    {
        if (character.rb.velocity.xz() != Vector2.zero)
        { 
            // stopLerp is the fraction removed each frame, vertical part included. For example,
            // 0.2 leaves 80% of the velocity.
            character.rb.velocity = Vector3.Lerp(character.rb.velocity, Vector3.zero, character.info.stopLerp);
        }
            

    }

    public override void ExitConditions(Character character)
    {
        if(character.jumpInput)
        {
            character.TransitionToState(character.stateJump);
            return;
        }

        if (character.moveInput != Vector3.zero)
        {
            character.TransitionToState(character.stateMovement);
            return;
        }

        if (!character.CheckGrounded())
        {
            // Walking off an edge enters the air state with fromJump false, which allows the grace
            // jump.
            character.stateAir.fromJump = false;
            character.TransitionToState(character.stateAir);
            return;
        }
    }
}
