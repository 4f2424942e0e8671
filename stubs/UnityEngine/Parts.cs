// Stand-in for the Unity engine (not Unity): the plain parts that the scripts use. Sprites and
// clips are blank placeholders with a name; sound and music are printed, not played.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public TextAlignment alignment;
        public TextAnchor anchor;
        public int fontSize;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetInteger(string name, int value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out var v) && (bool)v;
        public int GetInteger(string name) => values.TryGetValue(name, out var v) ? (int)v : 0;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Music: " + clip?.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("Music stopped");
        }

        public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip?.name);
    }

    /// <summary>A box of the given size centred on its object's position.</summary>
    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Unity's Collider2D is abstract and has no size; this one acts as a box.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);

        internal bool Holds(Vector2 p) => Overlaps(p, Vector2.zero);
        internal bool Overlaps(Collider2D other) => Overlaps(other.transform.position, other.size);

        bool Overlaps(Vector2 centre, Vector2 otherSize)
        {
            Vector2 me = transform.position;
            return System.Math.Abs(me.x - centre.x) * 2 < size.x + otherSize.x && System.Math.Abs(me.y - centre.y) * 2 < size.y + otherSize.y;
        }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale;
    }

    /// <summary>Orthographic, size 5: the screen's height spans 10 world units around the camera's position.</summary>
    public class Camera : Behaviour
    {
        const float unitsPerPixel = 10f / 800;

        /// <summary>
        /// Takes the first enabled camera on an active object, unlike Unity, which wants the
        /// MainCamera tag.
        /// </summary>
        public static Camera main => Engine.Objects.Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            transform.position + new Vector3((p.x - Screen.width / 2f) * unitsPerPixel, (p.y - Screen.height / 2f) * unitsPerPixel, p.z);

        public Vector3 WorldToScreenPoint(Vector3 p) =>
            new Vector3((p.x - transform.position.x) / unitsPerPixel + Screen.width / 2f, (p.y - transform.position.y) / unitsPerPixel + Screen.height / 2f, p.z - transform.position.z);
    }
}
