/*
 * Two methods play the "Hover" and "ButtonClick" sounds through SoundManager.instance.
 */
using UnityEngine;

public class PlayButtonSounds : MonoBehaviour
{
    public void PlayHover()
    {
        SoundManager.instance.Play("Hover");
    }

    public void PlayClick()
    {
        SoundManager.instance.Play("ButtonClick");
    }
}
