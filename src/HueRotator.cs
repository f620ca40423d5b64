/*
 * Produces a hue-shifted copy of a texture by converting each pixel to HSB, adding the shift to
 * its hue and converting it back.
 */
using UnityEngine;

public class HueRotator
{
    protected HueRotator()
    {
    }

    public static Texture2D ShiftTextureHue(Texture2D origTex, float _hueShift)
    {
        // A zero shift returns the original texture itself, not a copy.
        if (_hueShift == 0f)
        {
            return origTex;
        }

        Texture2D copyTex = new Texture2D(origTex.width, origTex.height, TextureFormat.ARGB32, false);
        Color[] pixels = origTex.GetPixels(0, 0, origTex.width, origTex.height);
        for (int i = 0; i < pixels.Length; i++)
        {
            HSBColor hsvColor = HSBColor.FromColor(pixels[i]);
            hsvColor.h += _hueShift;
            pixels[i] = hsvColor.ToColor();
        }
        copyTex.SetPixels(0, 0, origTex.width, origTex.height, pixels);
        copyTex.Apply();
        return copyTex;
    }


}
