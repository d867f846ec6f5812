// Stand-in for the Unity engine (not Unity's code): bodies, colliders, contacts, sprites and sound.
// Art and sounds are blank placeholders with a name only; sound prints a line.

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        // The body this one rests on, from a contact that the host reported.
        internal GameObject restingOn;
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;

        internal Collision2D(GameObject other) { gameObject = other; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Host.Print("audio: play " + clip?.name);
        public void PlayOneShot(AudioClip clip, float volumeScale) => PlayOneShot(clip);
        public void Stop() => Host.Print("audio: stop");
    }
}
