// Stand-in of the Unity 4 engine (UnityEngine): built-in components and assets that only keep the values set on them (no rendering, no physics, no sound).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        [field: SerializeField] public Vector3 velocity { get; set; }
        [field: SerializeField] public RigidbodyConstraints constraints { get; set; }
        [field: SerializeField] public bool isKinematic { get; set; }
        public void WakeUp() { }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject { get; set; }
    }

    public class ParticleSystem : Component
    {
        [field: SerializeField] public bool enableEmission { get; set; } = true;
    }

    public class Camera : Behaviour
    {
        // plain: the point as is
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Skybox : Behaviour
    {
        [field: SerializeField] public Material material { get; set; }
    }

    public class AudioSource : Behaviour
    {
        [field: SerializeField] public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Neither overload plays a sound or creates an object here, while Unity spawns a temporary
        /// audio source that plays the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public string playing { get; private set; }
        /// <summary>
        /// Play always returns true and plays nothing, while Unity returns false when the component
        /// has no clip of that name.
        /// </summary>
        public bool Play(string animation) { isPlaying = true; playing = animation; return true; }
        public void Stop() { isPlaying = false; playing = null; }
    }

    public class AudioClip : Object { }

    public class Material : Object
    {
        internal Material(string name) { this.name = name; }
    }

    // ToString() is the text
    public class TextAsset : Object
    {
        internal TextAsset(string name, byte[] bytes, string text) { this.name = name; this.bytes = bytes; this.text = text; }
        public string text { get; private set; }
        public byte[] bytes { get; private set; }
        public override string ToString() { return text; }
    }
}
