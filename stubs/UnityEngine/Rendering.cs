// Stand-in for the Unity engine (not Unity's code): nothing is drawn; renderers, materials,
// cameras and particles only hold what the scripts set, and a blit remembers its source and material.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class RenderTexture : Texture
    {
        public Texture blitSource;
        public Material blitMaterial;
    }

    public class Shader : Object
    {
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public void SetFloat(string propertyName, float value) => properties[propertyName] = value;
        public float GetFloat(string propertyName) => (float)properties[propertyName];
        public void SetVector(string propertyName, Vector4 value) => properties[propertyName] = value;
        public Vector4 GetVector(string propertyName) => (Vector4)properties[propertyName];
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            dest.blitSource = source;
            dest.blitMaterial = mat;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials;
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class ParticleSystem : Component
    {
        public float duration;
    }

    public class EllipsoidParticleEmitter : Component
    {
        public float maxEmission;
    }
}
