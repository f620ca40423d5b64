// Plain stand-in of the Unity engine (see README): a 2D texture with a real pixel array.
using System;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private readonly Color[] pixels;

        public Texture2D(int width, int height)
            : this(width, height, TextureFormat.ARGB32, true)
        {
        }

        // Mipmaps are not kept: nothing is drawn.
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            if (width <= 0 || height <= 0)
            {
                throw new UnityException("Failed to create texture because of invalid parameters.");
            }
            this.width = width;
            this.height = height;
            this.format = format;
            pixels = new Color[width * height];
        }

        public TextureFormat format { get; }

        // True when SetPixels changed pixels that Apply has not yet taken.
        internal bool unapplied { get; private set; }

        // Row by row from the bottom left, as in Unity.
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            Color[] block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
            }
            return block;
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            if (colors.Length != blockWidth * blockHeight)
            {
                throw new ArgumentException("SetPixels needs " + blockWidth * blockHeight + " colours, not " + colors.Length);
            }
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(colors, row * blockWidth, pixels, (y + row) * width + x, blockWidth);
            }
            unapplied = true;
        }

        /// <summary>
        /// Only clears the unapplied flag in this stub; in Unity, Apply also uploads the changed
        /// pixels to the GPU.
        /// </summary>
        public void Apply()
        {
            unapplied = false;
        }

        private void CheckBlock(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > width || y + blockHeight > height)
            {
                throw new ArgumentException("Texture rectangle is out of bounds (" + x + ", " + y + ", " + blockWidth + ", " + blockHeight + ")");
            }
        }
    }
}
