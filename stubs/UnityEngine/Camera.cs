// Stand-in for UnityEngine.Camera: an orthographic camera, pixelHeight pixels to 2*orthographicSize units.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Fixed at 800 by 600 here, while in Unity these are read-only and follow the actual
        /// screen or target size.
        /// </summary>
        public int pixelWidth = 800;
        public int pixelHeight = 600;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                // Unlike Unity, which returns the first enabled tagged camera, this stub does not
                // check the camera's enabled flag.
                foreach (GameObject go in StandIn.objects)
                    if (go.activeInHierarchy && go.CompareTag("MainCamera") && go.GetComponent<Camera>() is Camera camera) return camera;
                return null;
            }
        }

        float PixelsPerUnit => pixelHeight / (2 * orthographicSize);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(pixelWidth / 2f + Vector3.Dot(d, transform.right) * PixelsPerUnit,
                pixelHeight / 2f + Vector3.Dot(d, transform.up) * PixelsPerUnit,
                Vector3.Dot(d, transform.forward));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position
                + transform.right * ((position.x - pixelWidth / 2f) / PixelsPerUnit)
                + transform.up * ((position.y - pixelHeight / 2f) / PixelsPerUnit)
                + transform.forward * position.z;
        }

        /// <summary>Starts on the camera's plane and points along its forward.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
        }
    }
}
