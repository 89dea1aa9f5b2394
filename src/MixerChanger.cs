using UnityEngine;
using UnityEngine.Audio;

public class MixerChanger : MonoBehaviour
{
    [SerializeField]
    AudioMixer mixer;

    void Start()
    {
    }

    void Update()
    {

    }

    public void Set(float input)
    {
        // The mixer receives the input in decibels. For example, 0.1 gives -20 and 1 gives 0.
        mixer.SetFloat("MixerVolume", (Mathf.Log10(input)*20));
    }
}
