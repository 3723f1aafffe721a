// Stand-in for the UnityEngine engine, which is not rebuilt: the components that src/ uses, with
// blank art and sound. The screen and the speakers are lines on standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An orthographic camera; the host's scenes tag theirs MainCamera.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>(0,0) is the lower left corner of the view, (1,1) the upper right.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position) => transform.position
            + new Vector3((position.x - 0.5f) * 2f * orthographicSize * aspect, (position.y - 0.5f) * 2f * orthographicSize, position.z);
    }

    /// <summary>A box around its object; overlaps are sent as OnTriggerEnter2D.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return MathF.Abs(a.x - b.x) * 2f < size.x + other.size.x && MathF.Abs(a.y - b.y) * 2f < size.y + other.size.y;
        }
    }

    /// <summary>
    /// Keeps its bools; each clip plays while its bool is true and, once it has played its length,
    /// sends its event to the object's scripts.
    /// </summary>
    public class Animator : Component
    {
        /// <summary>Set up by the scene: the bool that plays the clip, its length and its event.</summary>
        public readonly List<(string parameter, float length, string function)> clips = new();
        readonly Dictionary<string, bool> bools = new();
        readonly Dictionary<string, float> played = new();

        public void SetBool(string name, bool value) => bools[name] = value;

        internal void Tick()
        {
            foreach (var (parameter, length, function) in clips)
            {
                float before = played.GetValueOrDefault(parameter);
                played[parameter] = bools.GetValueOrDefault(parameter) ? before + Time.deltaTime : 0f;
                if (before < length && played[parameter] >= length)
                {
                    Engine.Send(gameObject, function);
                }
            }
        }
    }

    /// <summary>Blank sound: a name and a length.</summary>
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        AudioClip playing;
        double end;

        public bool isPlaying => Time.elapsed < end;

        /// <summary>Prints the clip when it starts; playing the same clip again restarts it.</summary>
        public void Play()
        {
            if (!isPlaying || playing != clip)
            {
                Console.WriteLine("sound " + clip.name);
            }
            playing = clip;
            end = Time.elapsed + clip.length;
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
        public bool interactable = true;
    }

    /// <summary>Blank art; only its size is kept.</summary>
    public class SpriteRenderer : Component
    {
        public Bounds bounds;
    }

    public struct Bounds
    {
        public Vector3 size;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene is emptied and the named one built.</summary>
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
