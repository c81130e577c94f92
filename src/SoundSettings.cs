/*
 * Loads the saved music and effects volumes into two sliders, using 0.75 when nothing is saved,
 * and applies them to the audio mixer. Each set call writes the mixer parameter and saves the
 * slider value to PlayerPrefs under the same key name.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SoundSettings : MonoBehaviour
{
    public AudioMixer audioMixer;
    public Slider bgmSlider;
    public Slider sfxSlider;

    void Start()
    {
        // 저장된 값 불러오기
        bgmSlider.value = PlayerPrefs.GetFloat("BGMVolume", 0.75f);
        sfxSlider.value = PlayerPrefs.GetFloat("SFXVolume", 0.75f);

        // 초기 적용
        SetBGMVolume(bgmSlider.value);
        SetSFXVolume(sfxSlider.value);
    }

    public void SetBGMVolume(float value)
    {
        // Mixer에 dB 단위로 변환
        audioMixer.SetFloat("BGMVolume", Mathf.Log10(value) * 20f);
        PlayerPrefs.SetFloat("BGMVolume", value);
    }

    public void SetSFXVolume(float value)
    {
        // Converts a linear value to decibels: 1 gives 0 dB, 0.75 gives about -2.5 dB and 0.1
        // gives -20 dB.
        audioMixer.SetFloat("SFXVolume", Mathf.Log10(value) * 20f);
        PlayerPrefs.SetFloat("SFXVolume", value);
    }
}
