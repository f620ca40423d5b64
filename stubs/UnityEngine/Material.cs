// Plain stand-in of the Unity engine (see README): a material; holds its texture and colour.
namespace UnityEngine
{
    public class Material : Object
    {
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
