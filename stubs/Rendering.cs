// Stand-in for Unity's rendering components (Light, Renderer, SpriteRenderer, LineRenderer,
// TrailRenderer, MeshFilter, Mesh, MeshCollider, Material, Animation): they keep the values set on
// them and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public void SetFloat(string property, float value) { properties[property] = value; }
        public void SetVector(string property, Vector4 value) { properties[property] = value; }
        public void SetColor(string property, Color value) { properties[property] = value; }
        public float GetFloat(string property) => Get<float>(property);
        public Vector4 GetVector(string property) => Get<Vector4>(property);
        public Color GetColor(string property) => Get<Color>(property);
        T Get<T>(string property) => properties.TryGetValue(property, out object value) ? (T)value : default;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// This returns the stored array itself and shares its elements. Unity's getter returns a
        /// copy of the array with instanced materials each time it is read.
        /// </summary>
        public Material[] materials { get; set; } = { new Material() };
        public Material sharedMaterial { get => materials[0]; set => materials[0] = value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class TrailRenderer : Renderer
    {
        public Color startColor = Color.white;
        public Color endColor = Color.white;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshCollider : Component
    {
        public Mesh sharedMesh;
    }

    /// <summary>Keeps the clip that Play started until Stop.</summary>
    public class Animation : Behaviour
    {
        string playing;
        public bool Play(string animation) { playing = animation; return true; }
        public void Stop(string animation) { if (playing == animation) { playing = null; } }
        public bool IsPlaying(string animation) => playing == animation;
    }
}
