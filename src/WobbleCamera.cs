/*
 * Makes the main camera lean and drift toward the point on the board under the cursor. Each frame
 * it casts from the cursor against the tablero layers, up to 200 units. On a hit, it turns the
 * camera from initRot toward that point by wobbleAmount, and moves it from initPos toward the
 * point plus offset by moveAmount. Without vertical, the movement is in X and Z; with vertical, it
 * is in X and Y. Without a hit, the camera keeps its last pose.
 */
using UnityEngine;

public class WobbleCamera : MonoBehaviour
{
    [Range(-1f, 1f)]
    public float wobbleAmount;
    [Range(0f, 1f)]
    public float moveAmount;

    private Quaternion initRot;
    public LayerMask tablero;

    public bool vertical;
    private Vector3 initPos;
    public Vector2 offset;

    void Start()
    {
        // The start pose is read from this object but applied to Camera.main.
        initRot = transform.rotation;
        initPos = transform.position;
    }

    void Update()
    {
        float depth = Camera.main.WorldToScreenPoint(this.gameObject.transform.position).z;
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, depth));
        RaycastHit hit;


        if (Physics.Raycast(ray, out hit, 200, tablero))
        {

            
            if (!vertical)
            {
                // LerpUnclamped lets a negative wobbleAmount turn the camera away from the point.
                Camera.main.transform.rotation = Quaternion.LerpUnclamped(initRot, Quaternion.LookRotation((hit.point - Camera.main.transform.position).normalized, Vector3.forward), wobbleAmount);
                // The hit point is added to initPos rather than replacing it. For example, initPos
                // x 2, hit x 4, offset 0 and moveAmount 0.5 give Lerp(2, 6, 0.5) = 4.
                Camera.main.transform.position = Vector3.Lerp(initPos,initPos + new Vector3(hit.point.x + offset.x, 0f, hit.point.z + offset.y), moveAmount);

            }
            else
            {
                Camera.main.transform.rotation = Quaternion.LerpUnclamped(initRot, Quaternion.LookRotation((hit.point - Camera.main.transform.position).normalized, Vector3.up), wobbleAmount);
                Camera.main.transform.position = Vector3.Lerp(initPos, initPos + new Vector3(hit.point.x + offset.x, hit.point.y + offset.y, 0f), moveAmount);
            }


        }

    }
}
