/*
 * Camera image effect that passes textureRamp to the base class material as _RampTex and blits
 * each frame through it.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
public class ColorCorrectionEffect : ImageEffectBase
{
    public Texture textureRamp;

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material.SetTexture("_RampTex", textureRamp);
        Graphics.Blit(source, destination, material);
    }
}
