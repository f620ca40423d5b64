// Plain stand-in of the Unity engine (see README): colliders that hold their size and centre, so the mouse can hit them.
namespace UnityEngine
{
    public class Collider : Component
    {
        private bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set { enabledFlag = value; }
        }

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class BoxCollider : Collider
    {
        private Vector3 boxCenter;
        private Vector3 boxSize = new Vector3(1f, 1f, 1f);

        public Vector3 center
        {
            get { return boxCenter; }
            set { boxCenter = value; }
        }

        public Vector3 size
        {
            get { return boxSize; }
            set { boxSize = value; }
        }

        /// <summary>
        /// Only position and scale count; Unity's bounds are the world box around the rotated
        /// collider.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position + new Vector3(boxCenter.x * s.x, boxCenter.y * s.y, boxCenter.z * s.z),
                    new Vector3(boxSize.x * Mathf.Abs(s.x), boxSize.y * Mathf.Abs(s.y), boxSize.z * Mathf.Abs(s.z)));
            }
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }

        public override Bounds bounds
        {
            get { return Renderer.MeshBounds(sharedMesh, transform); }
        }
    }
}
