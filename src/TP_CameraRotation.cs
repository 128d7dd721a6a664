/*
 * Third-person orbit. Horizontal mouse swings the aim object around the player's position about
 * world up. Vertical mouse sets the pitch, which is accumulated and clamped to verticalLimit.
 */
using UnityEngine;

public class TP_CameraRotation : MonoBehaviour
{
    /// <summary>
    /// Scaled by 10 in Update, so sens 1 turns a mouse delta of 0.5 into 5 degrees.
    /// </summary>
    [Range(0.01f, 10f)] public float sens = 1f;
    public Vector2 verticalLimit = new Vector2(-30f, 60f);

    public Transform player;
    public Transform aim;

    //Mouse input
    private float pitch;

    private void Start()
    {

    }

    private void Update()
    {
        //Get input
        Vector2 mouseInput = GetMouseInput() * sens * 10f;


        //Vertical rotation
        pitch -= mouseInput.y;
        pitch = Mathf.Clamp(pitch, verticalLimit.x, verticalLimit.y);

        aim.transform.RotateAround(player.transform.position, Vector3.up, mouseInput.x);
        // Overwriting X after RotateAround takes pitch from the field, and keeps only the orbit's
        // yaw.
        aim.transform.eulerAngles = new Vector3(pitch, aim.transform.eulerAngles.y, aim.transform.eulerAngles.z);
    }

    private Vector2 GetMouseInput()
    {
        return new Vector2
        {
            x = Input.GetAxisRaw("Mouse X"),
            y = Input.GetAxisRaw("Mouse Y"),
        };
    }

}
