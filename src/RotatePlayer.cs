/*
 * While activated, turns this object about Y with smoothed horizontal mouse input. ChangeControl
 * switches between this and cameraController: enabling it disables cameraController and enables
 * brain, and disabling reverses both. ResetPlayer reloads scene 0.
 */
using UnityEngine;

public class RotatePlayer : MonoBehaviour
{
    Vector3 position;
    public MonoBehaviour cameraController;

    public float sens = 1f;
    public bool activated;

    public MonoBehaviour brain;

    private void Start()
    {
        position = transform.position;
    }

    private void Update()
    {
        if (activated)
        {
            transform.Rotate(new Vector3(0, GetInputLookRotation().x, 0));
        }
    }

    /// <summary>
    /// The vertical part is computed but only x is used by Update.
    /// </summary>
    private Vector2 GetInputLookRotation()
    {
        return new Vector2
        {
            x = Input.GetAxis("Mouse X"),
            y = Input.GetAxis("Mouse Y")
        } * sens;
    }

    public void ResetPlayer()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }

    public void ChangeControl(bool value)
    {
        activated = value;
        cameraController.enabled = !value;
        brain.enabled = value;
    }
}
