/*
 * Plays one clip on start and keeps a seek slider, elapsed and total time labels, a play/pause
 * button icon and a title label in step with it. Update copies the audio time into the slider
 * unless isDragging is set. OnBeginDrag pauses and records whether audio was playing, and
 * OnEndDrag seeks to the slider value and resumes only in that case, so the two must be called as
 * a pair.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AudioSliderController : MonoBehaviour
{
    public AudioSource audioSource;
    public Slider timeSlider;
    public TextMeshProUGUI currentTimeText;
    public TextMeshProUGUI totalTimeText;
    [SerializeField]
    private bool isDragging = false;
    private bool wasPlayingBeforeDrag = false;

    public Button playerBtn;

    public Sprite playIcon;
    public Sprite stopIcon;

    public TextMeshProUGUI playMusicName;


    void Start()
    {
        if (audioSource.clip != null)
        {
            timeSlider.minValue = 0;
            // Slider range is in seconds, so the slider value and audioSource.time share units.
            timeSlider.maxValue = audioSource.clip.length;
            totalTimeText.text = FormatTime(audioSource.clip.length);
        }


        // While dragging, the listener only updates the label; the actual seek happens once in
        // OnEndDrag.
        timeSlider.onValueChanged.AddListener(OnSliderValueChanged);

        audioSource.Play();
        UpdatePlayerButtonIcon();
        PlayingMusicName();


    }

    void Update()
    {
        if (!isDragging)
        {
            if (audioSource.time < audioSource.clip.length)
            {
                timeSlider.value = audioSource.time;
            }
            UpdateTimeText(audioSource.time);
        }
        else
        {
            UpdateTimeText(timeSlider.value);
        }

        // Within 0.05 s of the end the clip counts as finished, so it is stopped, rewound and the
        // UI reset; for a 180 s clip this fires at 179.95 s.
        if (audioSource.isPlaying && audioSource.time >= audioSource.clip.length - 0.05f)
        {
            audioSource.Stop();
            audioSource.time = 0f;
            timeSlider.value = 0f;
            UpdateTimeText(0f);
            UpdatePlayerButtonIcon();
        }
    }

    public void OnBeginDrag()
    {
        isDragging = true;
        wasPlayingBeforeDrag = audioSource.isPlaying;
        audioSource.Pause(); // Pause the audio while dragging

        // Syncs the thumb without invoking OnSliderValueChanged.
        timeSlider.SetValueWithoutNotify(audioSource.time);
    }

    public void OnEndDrag()
    {
        isDragging = false;

        float finalTime = Mathf.Clamp(timeSlider.value, 0, audioSource.clip.length);

        // A paused scrub dropped at the very end rewinds to 0 instead of parking there, matching
        // the rewind in Update.
        if (!wasPlayingBeforeDrag && Mathf.Abs(finalTime - audioSource.clip.length) < 0.05f)
        {
            // If the audio was not playing and the final time is at the end, reset to 0
            audioSource.time = 0f;
            timeSlider.SetValueWithoutNotify(0);
            UpdateTimeText(0f);
            UpdatePlayerButtonIcon();
        }
        else
        {
            // Otherwise, set the audio time to the dragged position without notifying the slider
            audioSource.time = finalTime;
            timeSlider.SetValueWithoutNotify(finalTime);
            UpdateTimeText(finalTime);

            // Resume playback if it was playing before
            if (wasPlayingBeforeDrag)
            {
                audioSource.Play();
            }
            UpdatePlayerButtonIcon();
        }
    }

    public void OnSliderValueChanged(float value)
    {
        if (isDragging)
        {

            float clampedValue = Mathf.Clamp(value, 0, audioSource.clip.length);
            UpdateTimeText(clampedValue);
        }
    }


    void UpdateTimeText(float currentTime)
    {
        currentTimeText.text = FormatTime(currentTime);
    }

    string FormatTime(float time)
    {
        float totalDuration = audioSource.clip.length;
        // Snaps near-end times up so the end reads as the total: 179.97 of 180 shows 03:00, not
        // 02:59.
        if (Mathf.Abs(time - totalDuration) < 0.05f) time = totalDuration;
        int minutes = Mathf.FloorToInt(time / 60);
        int seconds = Mathf.FloorToInt(time % 60);
        return string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    public void MusicPlayer()
    {
        if (audioSource.isPlaying)
        {
            audioSource.Pause(); // Pause the audio if it's playing
        }
        else
        {
            audioSource.Play(); // Start playing the audio otherwise
        }
        UpdatePlayerButtonIcon();
    }
    private void UpdatePlayerButtonIcon()
    {
        // Stop icon while playing, play icon otherwise.
        playerBtn.image.sprite = audioSource.isPlaying ? stopIcon : playIcon;
    }

    public void PlayingMusicName()
    {

        playMusicName.text = audioSource.clip.name;

    }

}
