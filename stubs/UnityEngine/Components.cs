// Stand-ins for Unity's built-in components and assets: Animator, Camera, AudioSource, AudioClip, Sprite,
// Texture2D. Nothing is drawn or heard; what would be played is printed.
namespace UnityEngine
{
    public class Texture2D : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Camera : Component { }

    public class Animator : Component
    {
        public void Play(string stateName)
        {
            Engine.Print("[anim] " + name + " plays " + stateName);
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Engine.Print("[sound] play " + clip?.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            Engine.Print("[sound] stop " + clip?.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Print("[sound] play " + clip?.name);
        }
    }
}
