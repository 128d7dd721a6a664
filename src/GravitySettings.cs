/*
 * Asset of gravity strengths for rising and falling, plus the distance and layers used by the
 * ground check.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GravitySettings", menuName = "GravitySettings", order = 1)]
public class GravitySettings : ScriptableObject
{
    public float upGravity;
    public float downGravity;
    public float groundedDistance;

    public LayerMask groundLayers;
}
