// Stand-in for Unity's engine (not Unity's code): Camera, AudioSource, Renderer, Material and colliders, holding their values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The enabled camera tagged "MainCamera" on an active object.
        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.ActiveComponents())
                    if (c is Camera cam && cam.enabled && cam.tag == "MainCamera") return cam;
                return null;
            }
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
        public int renderQueue { get; set; } = 2000;
        public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
        public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
        public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : default(Vector2); }
    }

    public class Renderer : Component
    {
        Material shared, own;
        public Material sharedMaterial { get { return shared ??= new Material(); } }
        public Material material { get { return own ??= new Material(); } }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class BoxCollider : Collider { }
}
