// Stand-in for Unity's audio (AudioClip, AudioSource, AudioMixer, AudioMixerGroup): Play prints the
// clip's name, the mixer keeps the values set on it.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;
        public bool playOnAwake;
        public AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + clip?.name);
        }

        public void Play(ulong delay) { Play(); }
        public void Pause() { isPlaying = false; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }

    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        /// <summary>
        /// Unlike Unity, this stores any name and returns true, even for a parameter the mixer does
        /// not expose.
        /// </summary>
        public bool SetFloat(string name, float value) { parameters[name] = value; return true; }
        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { }

    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
