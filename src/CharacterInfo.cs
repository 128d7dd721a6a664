/*
 * Asset of per-character tuning values read by the movement states and the player controller.
 * These include speeds, air control, jump height, grace time and turn rate.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "CharacterInfo", menuName = "CharacterInfo", order = 1)]
public class CharacterInfo : ScriptableObject
{
    public float characterRadius;
    public float movementSpeed;
    public float stopLerp;
    [Range(1, 4)] public float runMultiplier;
    [Range(0, 1)] public float airControl;
    public bool canJump;
    public float jumpHeight;
    public float graceTime;
    public float rotationSpeed;
}
