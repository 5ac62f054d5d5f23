/*
 * Plays sound clips by name through this object's AudioSource, looking names up in the asset list
 * of the scene object named GlobalValues, which Start must find before any clip can play.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{
    private AudioSource audioSource;
    private GlobalValues globalValues;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        globalValues = GameObject.Find("GlobalValues").GetComponent<GlobalValues>();
    }

    /// <summary>
    /// Plays once the clip of the audio asset with this name.
    /// </summary>
    public void PlayOnceAudio(string name)
    {
        foreach (AudioAsset audioAsset in globalValues.audioAssets)
        {
            // Every matching asset plays, so duplicate names overlap and unknown names stay
            // silent.
            if (audioAsset.name == name)
            {
                audioSource.PlayOneShot(audioAsset.audioClip);
            }
        }
    }
}
