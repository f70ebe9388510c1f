// Stand-in for UnityEngine's built-in components and assets, with plain state: physics is not simulated, nothing is drawn.
namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public float mass = 1, drag;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// A plain field; Unity's property gives each renderer its own copy of the material.
        /// </summary>
        public Material material;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float endsAt = -1;

        /// <summary>Playing lasts the clip's length in real time.</summary>
        public bool isPlaying { get { return Engine.realtime < endsAt; } }

        public void Play()
        {
            if (clip == null) return;
            endsAt = Engine.realtime + clip.length;
            // Logs each play; Unity's AudioSource logs nothing.
            Debug.Log("Sound " + clip.name);
        }
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;
    }

    public class Canvas : Behaviour { }

    public class Animator : Behaviour { }

    public class Sprite : Object { }
}
