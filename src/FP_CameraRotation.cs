/*
 * First-person mouse look. Horizontal mouse turns this object about its Y axis, and vertical mouse
 * tilts the camera object. Pitch is accumulated and clamped to verticalLimit.
 */
using UnityEngine;

public class FP_CameraRotation : MonoBehaviour
{

    /// <summary>
    /// Update scales sens by 10, so with sens 1 a raw mouse delta of 0.5 turns the view by 5
    /// degrees.
    /// </summary>
    [Range(0.01f, 10f)] public float sens = 1f;
    public Vector2 verticalLimit = new Vector2(-30f, 60f);
    public GameObject cam;

    //Mouse input
    private float pitch;

    private void Start()
    {
        cam.transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    private void Update()
    {
        //Get input
        Vector2 mouseInput = GetMouseInput() * sens * 10f;

        //Vertical rotation
        pitch -= mouseInput.y;
        // Pitch is kept in this field and never read back from the camera, so the clamp holds
        // across frames. With the defaults it stays between -30 and 60.
        pitch = Mathf.Clamp(pitch, verticalLimit.x, verticalLimit.y);

        //Apply rotations
        transform.Rotate(new Vector3(0, mouseInput.x, 0));
        cam.transform.eulerAngles = new Vector3(pitch, cam.transform.eulerAngles.y, cam.transform.eulerAngles.z);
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
