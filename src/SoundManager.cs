/*
 * Links two sliders to an AudioMixer's music and SFX volume parameters. Starting values come from
 * SaveSystem.loadData, or the sliders keep their own values when there is none. The slider values
 * are copied into SaveSystem.saveData on SaveSystem.OnExit.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    [SerializeField] AudioMixer Mixer;
    [SerializeField] Slider MusicSlider;
    [SerializeField] Slider SFXslider;

    const string MIXER_SFX = "SFXvolume";
    const string MIXER_MUSIC = "MusicVolume";

    // Start is called before the first frame update
    void Start()
    {
        MusicSlider.onValueChanged.AddListener(SetMusic);
        SFXslider.onValueChanged.AddListener(SetSFX);

        SaveSystem.OnExit += SoundManagerSaveData;

        var data = SoundManagerLoadData(SaveSystem.loadData);

        float musicValue = data.musicVolume;
        float sfxValue = data.SFXvolume;

        SetSFX(sfxValue);
        SetMusic(musicValue);

        // The listeners are already attached, so these assignments may fire SetMusic and SetSFX
        // again with the same values.
        MusicSlider.value = musicValue;
        SFXslider.value = sfxValue;
    }

    public void SetSFX(float value)
    {
        // Converts a linear slider value to decibels: 1 gives 0 dB, 0.5 about -6 dB and 0.1 gives
        // -20 dB.
        Mixer.SetFloat(MIXER_SFX, Mathf.Log10(value)*20);
    }
    public void SetMusic(float value)
    {
        Mixer.SetFloat(MIXER_MUSIC, Mathf.Log10(value)*20);
    }
    void SoundManagerSaveData()
    {
        SaveSystem.saveData.musicVolume = MusicSlider.value;
        SaveSystem.saveData.SFXvolume = SFXslider.value;
    }
    GameData SoundManagerLoadData(GameData gameData)
    {
        if (gameData != null)
            return gameData;

        var newData = new GameData
        {
            SFXvolume = SFXslider.value,
            musicVolume = MusicSlider.value
        };

        return newData;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
