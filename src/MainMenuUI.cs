/*
 * Plays clickClip through an AudioSource that Start adds; PlaySound relies on Start having run.
 */
using UnityEngine;

public class MainMenuUI : MonoBehaviour
{
    public AudioClip clickClip;
    AudioSource source;

    void Start()
    {
        source = gameObject.AddComponent<AudioSource>();
    }

    public void PlaySound()
    {
        source.clip = clickClip;
        source.Play();
    }
}
