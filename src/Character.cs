/*
 * A character driven by a state machine: Start enters idle, and each frame Update lets the current
 * state check its exit conditions and then run its per-frame update. The four state objects are
 * created once per character and reused. TransitionToState swaps the current state and calls its
 * EnterState. The states read this class's input fields, settings assets and rigidbody, and they
 * call CheckGrounded to decide between landing and falling.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    #region STATES

    public readonly StateIdle stateIdle = new StateIdle();
    public readonly StateMovement stateMovement = new StateMovement();
    public readonly StateJump stateJump = new StateJump();
    public readonly StateAir stateAir = new StateAir();



    public CharacterInfo info;
    public GravitySettings gravitySettings;
    public CharacterAction currentState;
    public CharacterAction CurrentState
    {
        get { return currentState; }
        private set { currentState = value; }
    }

    #endregion
    public Rigidbody rb;
    public Vector3 moveInput;
    public bool jumpInput, runInput;

    public float groundedOffset;
    public bool grounded;

    protected virtual void Start()
    {
        TransitionToState(stateIdle);
    }

    protected virtual void Update()
    {
        try
        {
            // Exit conditions run first, and CurrentState is read again afterwards, so after a
            // transition it is the new state's Update that runs in the same frame.
            CurrentState.ExitConditions(this);
            CurrentState.Update(this);
        }
        catch
        {
            // Any exception thrown by a state sends the character back to idle, and is passed on
            // to the console.
            TransitionToState(stateIdle);
            throw;
        }
    }

    public void TransitionToState(CharacterAction state)
    {
        CurrentState = state;
        CurrentState.EnterState(this);
    }

    public bool CheckGrounded()
    {
        // The sphere starts groundedOffset below the pivot and sweeps down groundedDistance
        // against groundLayers, ignoring triggers; the grounded field mirrors the returned result.
        if (Physics.SphereCast(transform.position + Vector3.down * groundedOffset, info.characterRadius, Vector3.down, out RaycastHit hit, gravitySettings.groundedDistance, gravitySettings.groundLayers, QueryTriggerInteraction.Ignore))
        {
            grounded = true;
            return true;
        }
        else
        {
            grounded = false;
            return false;
        }
    }

    #region DEBUG

    /// <summary>
    /// Draws the sphere where the grounded cast starts and the sphere where it ends.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        //Current collider
        Gizmos.DrawSphere(transform.position + Vector3.down * groundedOffset, info.characterRadius);

        //Grounded cast
        Gizmos.DrawSphere(transform.position + Vector3.down * groundedOffset + Vector3.down * gravitySettings.groundedDistance, info.characterRadius);
    }
    #endregion
}
