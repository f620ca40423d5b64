// Plain stand-in of the Unity engine (see README): an orthographic camera's screen and world maths.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private float size = 5f;
        private float far = 1000f;

        /// <summary>
        /// Chooses the enabled, active camera on an object named "Main Camera", else the first
        /// enabled active camera; Unity chooses by the MainCamera tag, with no fallback.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera found = null;
                foreach (GameObject go in Engine.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled && go.activeInHierarchy)
                    {
                        if (go.name == "Main Camera")
                        {
                            return c;
                        }
                        found = found ?? c;
                    }
                }
                return found;
            }
        }

        public float orthographicSize
        {
            get { return size; }
            set { size = value; }
        }

        public float farClipPlane
        {
            get { return far; }
            set { far = value; }
        }

        // World units per screen pixel: the screen's height spans twice the orthographic size.
        private float UnitsPerPixel
        {
            get { return 2f * size / Screen.height; }
        }

        /// <summary>
        /// The camera is always treated as orthographic and unrotated; Unity also handles
        /// perspective and rotated cameras.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float u = UnitsPerPixel;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * u, c.y + (p.y - Screen.height / 2f) * u, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float u = UnitsPerPixel;
            return new Vector3((p.x - c.x) / u + Screen.width / 2f, (p.y - c.y) / u + Screen.height / 2f, p.z - c.z);
        }
    }
}
