/*
 * A serializable name-and-clip pair for background music, shaped like AudioAsset.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundMusic
{
    public string name;
    public AudioClip audioClip;
}
