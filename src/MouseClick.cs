/*
 * Plays a click sound on every left mouse button press anywhere on screen. The sound goes through
 * an AudioSource the component adds to its own GameObject at start.
 */
using UnityEngine;

public class MouseClick : MonoBehaviour
{
    public AudioClip click;
    private AudioSource audioSource;

    void Start()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) 
        {
            PlayClickSound();
        }
    }

    void PlayClickSound()
    {
        if (click != null && audioSource != null)
        {
            audioSource.PlayOneShot(click);
        }
    }
}
