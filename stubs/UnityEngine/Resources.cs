// Plain stand-in of the Unity engine (see README): loading of the game's data from Resources/.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        // A TextAsset from Resources/<path>.txt beside the program; anything else is a blank 1x1 texture.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (File.Exists(file))
            {
                return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return new Texture2D(1, 1) { name = path };
        }
    }
}
