/*
 * A serializable name-and-clip pair, the element of GlobalValues' audioAssets.
 */
using UnityEngine;

[System.Serializable]
public class AudioAsset
{
    public string name;
    public AudioClip audioClip;
}
