/*
 * Plays music and effects loaded from Resources under Sound/, on two AudioSources that stay with
 * this object across scenes. One source loops the music; the other plays effects one shot at a
 * time.
 */
using UnityEngine;
using ELNOVO.Global;

namespace ELNOVO.Manager
{
    public class SoundMgr : MonoBehaviour
    {
        public static SoundMgr Inst;

        private AudioSource bgmSource;
        private AudioSource sfxSource;

        void Awake()
        {
            Inst = this;
            DontDestroyOnLoad(gameObject);

            bgmSource = gameObject.AddComponent<AudioSource>();
            bgmSource.loop = true;
            sfxSource = gameObject.AddComponent<AudioSource>();
        }

        public void PlaySFX(string name)
        {
            // Effects are dropped while GLOBAL.bSFX is off or when no name is given.
            if (!GLOBAL.bSFX || string.IsNullOrEmpty(name))
            {
                return;
            }
            sfxSource.PlayOneShot(LoadClip(name));
        }

        public void PlayBGM(string name)
        {
            // With music off, this leaves whatever is already playing; only StopBGM stops it.
            if (!GLOBAL.bBGM)
            {
                return;
            }
            bgmSource.clip = LoadClip(name);
            bgmSource.loop = true;
            bgmSource.Play();
        }

        public void StopBGM()
        {
            bgmSource.Stop();
        }

        private AudioClip LoadClip(string name)
        {
            return (AudioClip)Resources.Load("Sound/" + name, typeof(AudioClip));
        }
    }
}
