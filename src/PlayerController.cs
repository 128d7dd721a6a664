/*
 * The player-controlled character. Each frame it turns the keyboard axes into a world-space move
 * direction, sets the jump and run flags, and then runs the base state machine. jumpInput is only
 * ever set to true here; it stays set until the jump state clears it. In first person, the
 * direction follows the body's own axes. In third person, it follows the camera, flattened to the
 * ground plane, and the body turns toward the direction of travel. IsThirdPerson keeps the camera
 * object and the first-person look script in step.
 */
using UnityEngine;

public class PlayerController : Character
{
    [SerializeField] private bool isThirdPerson;
    public GameObject tpCamera;
    /// <summary>
    /// The setter uses fp_CameraRotation, which is only fetched in Start, so it must run after
    /// Start.
    /// </summary>
    public bool IsThirdPerson { get { return isThirdPerson; } set { isThirdPerson = value; tpCamera.SetActive(value); 
            fp_CameraRotation.enabled = !value;
        } }

    FP_CameraRotation fp_CameraRotation;
    protected override void Start()
    {
        base.Start();
        //is FP CAM OR TP CAM (FPS OR TPS)
        tpCamera.SetActive(isThirdPerson);
        fp_CameraRotation = GetComponent<FP_CameraRotation>();
        fp_CameraRotation.enabled = !isThirdPerson;
    }

    void OnValidate()
    {
        try
        {
            tpCamera.SetActive(IsThirdPerson);
            fp_CameraRotation.enabled = !isThirdPerson;
        }

        catch //Inspector Null exception when first time building a camera scene
        {

        }

            
    } 

    protected override void Update()
    {
        //Input Data
        moveInput = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));

        if (!IsThirdPerson)
        {
            moveInput = transform.forward * moveInput.z + transform.right * moveInput.x;
        }

        else
        {
            // Removing Y after combining the axes keeps the camera's tilt from adding vertical
            // movement. The horizontal length shrinks as the camera pitches.
            moveInput = (tpCamera.transform.forward) * moveInput.z + (tpCamera.transform.right) * moveInput.x;
            moveInput = new Vector3(moveInput.x, 0, moveInput.z);
            //Smooth rotation
            if (moveInput != Vector3.zero)
            {
                // The lerp factor is rotationSpeed times deltaTime. For example, 10 at 60 fps
                // closes about 17% of the remaining turn each frame.
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(moveInput.normalized, Vector3.up), info.rotationSpeed * Time.deltaTime);
            }
        }

        //direction by the camera but clamped max magnitude 1
        float magAux = moveInput.magnitude;

        // Diagonal keys give a length of about 1.41; this caps it at 1 and keeps smaller values,
        // so 0.5 stays 0.5.
        moveInput = moveInput.normalized * (magAux > 1f ? 1f : magAux);

        //Jump
        if (Input.GetButtonDown("Jump"))
            jumpInput = true;

        //Run

        if (Input.GetKey(KeyCode.LeftShift))
            runInput = true;
        else runInput = false;

        //Mate base all the transition & parameter
        base.Update();
    }
}
