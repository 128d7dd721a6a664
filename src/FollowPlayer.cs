/*
 * Each frame, places this object at the player's position plus offset, with offset rotated by this
 * object's own rotation.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public Transform player;
    public Vector3 offset;

    private void Update()
    {
        transform.position = player.transform.position + transform.rotation * offset;
    }
}
