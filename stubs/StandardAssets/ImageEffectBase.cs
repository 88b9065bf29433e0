// Replacement for the Standard Assets image-effect base (not its code): a behaviour with a shader
// and the material made from it once.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;
    private Material m_Material;

    protected Material material => m_Material ?? (m_Material = new Material(shader));
}
