using UnityEngine;

/// <summary>
/// Sepia-Tone Image Effect
/// </summary>
[AddComponentMenu("Image Effects/Sepia Tone")]
[ExecuteInEditMode]
public class SepiaToneEffect : ImageEffectBase
{
    // Called by camera to apply image effect
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // Copies source to destination through the shared material; no parameters are set here.
        Graphics.Blit(source, destination, material);
    }
}
