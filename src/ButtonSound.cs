/*
 * Plays the "ButtonOnClick" clip through the AudioManager object found by name at Start, firing on
 * pointer press rather than on click release.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Button))]
public class ButtonSound : MonoBehaviour, IPointerDownHandler
{
    private AudioManager audioManager;

    void Start()
    {
        audioManager=GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        audioManager.PlayOnceAudio("ButtonOnClick");
    }
}
