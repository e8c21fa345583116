// A stand-in for the Unity engine: sound, video, lights and what is drawn, printed as events instead of played or shown.
namespace UnityEngine
{
    /// <summary>
    /// A named placeholder for a sound.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip != null)
            {
                isPlaying = true;
                Engine.Print("sound play " + clip.name);
            }
        }

        public void Stop()
        {
            if (isPlaying)
            {
                isPlaying = false;
                Engine.Print("sound stop " + clip.name);
            }
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null)
            {
                Engine.Print("sound play " + oneShot.name);
            }
        }

        /// <summary>
        /// Plays on awake, where it has a clip.
        /// </summary>
        internal override void OnEngineAwake()
        {
            Play();
        }

        internal override Component CopyTo(GameObject owner)
        {
            AudioSource copy = (AudioSource)base.CopyTo(owner);
            copy.isPlaying = false;
            return copy;
        }
    }

    public class Texture : Object
    {
    }

    /// <summary>
    /// A placeholder movie of a given length, with its sound.
    /// </summary>
    public class MovieTexture : Texture
    {
        public float duration;
        public AudioClip audioClip;

        public void Play()
        {
            Engine.Print("video play " + name);
        }

        public void Stop()
        {
            Engine.Print("video stop " + name);
        }
    }

    public class Light : Behaviour
    {
        public float intensity;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        internal override Component CopyTo(GameObject owner)
        {
            Renderer copy = (Renderer)base.CopyTo(owner);
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    /// <summary>
    /// Nothing is drawn here, so the animation states are taken and shown nowhere.
    /// </summary>
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value)
        {
        }
    }

    public class TextMesh : Component
    {
        string shown;

        public string text
        {
            get { return shown; }
            set
            {
                shown = value;
                Engine.Print("text " + name + ": " + value);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;

        public string text
        {
            get { return shown; }
            set
            {
                shown = value;
                Engine.Print("text " + name + ": " + value);
            }
        }
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class RawImage : Component
    {
        public Texture texture;
        public Color color = Color.white;
    }
}
