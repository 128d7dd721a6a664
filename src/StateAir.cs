/*
 * Airborne state. It applies upGravity while rising and downGravity while falling, and blends the
 * current horizontal speed with input by airControl. It lands into movement or idle once falling
 * onto ground. Entering records the time, so a jump pressed within graceTime of walking off an
 * edge still jumps.
 */
using UnityEngine;
using VectorSwizzle;

public class StateAir : CharacterAction
{
    public bool fromJump = false;
    private float t = 0;

    public override void EnterState(Character character)
    {
        t = Time.time;
    }

    public override void ExitConditions(Character character)
    {
        // fromJump blocks the grace jump when this air phase began with a jump.
        if (!fromJump && character.jumpInput && Time.time - t < character.info.graceTime)
        {
            character.TransitionToState(character.stateJump);
            return;
        }
        // The ground is not checked while rising, so the first frames after take-off cannot count
        // as landing.
        if (character.rb.velocity.y > 0)
            return;

        if (character.CheckGrounded())
        {
            if (character.moveInput != Vector3.zero)
            {
                character.TransitionToState(character.stateMovement);
                return;
            }
            else
            {
                character.TransitionToState(character.stateIdle);
                return;
            }
        }
    }

    public override void Update(Character character)
    {
        //Gravity
        float gravity;

        if (character.rb.velocity.y > 0)
            gravity = character.gravitySettings.upGravity;
        else
            gravity = character.gravitySettings.downGravity;

        float verticalVelocity = character.rb.velocity.y;
        Vector2 velocityXZ = character.rb.velocity.xz();

        float moveSpeed = character.info.movementSpeed;

        // Velocity is divided by movementSpeed and mixed with the input. For example, with speed
        // 5, x velocity 5, input x -1 and airControl 0.2, the result is 1*0.8 - 0.2 = 0.6, which
        // is 3 units/s. At airControl 0 the input is ignored.
        Vector2 velocityNormalize = velocityXZ / moveSpeed * (1f - character.info.airControl) + character.moveInput.xz() * character.info.airControl;

        // Gravity is subtracted by hand each frame, scaled by deltaTime.
        character.rb.velocity = new Vector3(velocityNormalize.x * moveSpeed, verticalVelocity - gravity * Time.deltaTime, velocityNormalize.y * moveSpeed);
    }
}
