/*
 * Plays named sounds through one AudioSource per configured AudioItem. Awake publishes the
 * instance as singelton. Start adds an AudioSource to this GameObject for every item, copies the
 * item's clip, mixer group, volume, loop, pitch and play-on-awake settings onto it, and starts the
 * items marked play-on-awake. Other scripts then look items up by name through Sound or PlaySound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class SoundPlayer : MonoBehaviour
{
    [SerializeField] List<AudioItem> audioItems;

    [Serializable]
    public class AudioItem
    {
        public string name;
        public AudioClip clip;
        public AudioSource source;
        [SerializeField] bool loop;
        [SerializeField] bool playOnAwake;
        [SerializeField][Range(-3f,3f)] float pitch = 1f;
        [Range(0f,1f)]
        [SerializeField] float volume;

        public AudioMixerGroup mixer;
        /// <summary>
        /// These setters write both the serialized field and the AudioSource, so they need source
        /// to have been created in Start.
        /// </summary>
        public bool Loop
        {
            get { return loop; }
            set { source.loop = loop = value; }
        }
        public bool PlayOnAwake
        {
            get { return playOnAwake; }
            set { source.playOnAwake = playOnAwake = value; }
        }
        public float Volume
        {
            get { return volume; }
            set { source.volume = volume = value; }
        }

        public void Play()
        {
            source.Play();
        }
        public void Play(int delay)
        {
            // The delay is multiplied by 44100 and passed on as a ulong, e.g. 2 becomes 88200.
            source.Play((ulong)(delay*44100));
        }
        public void Pause()
        {
            source.Pause();
        }
        public void SetSource()
        {
            if (source == null)
            {
                Debug.LogError("source is null");
                return;
            }
            source.volume = volume;
            source.loop = loop;
            source.playOnAwake = playOnAwake;
            source.clip = clip;
            source.outputAudioMixerGroup = mixer;
            source.pitch = pitch;
        }
    }


    [NonSerialized] public static SoundPlayer singelton;
    private void Awake()
    {
        singelton = this;
    }


    // Start is called before the first frame update
    void Start()
    {
        foreach (AudioItem a in audioItems)
        {
            a.source = gameObject.AddComponent<AudioSource>();
            a.SetSource();
            if (a.PlayOnAwake)
            {
                a.Play();
            }
        }
    }

    public AudioItem Sound(string name)
    {
        // Returns the first item with a matching name, or null when none matches.
        return audioItems.Find(a => a.name == name);
    }

    public void PlaySound(string name)
    {
        Sound(name).Play();
    }
}
