using UnityEngine;
using System.Collections;

/// <summary>
/// Fades this object's AudioSource in or out; SoundToggler finds it and calls ControlSound.
/// </summary>
public class SoundControllerCSharp : MonoBehaviour
{
    /// <summary>
    /// Moves the volume to 1 (on) or 0 (off) over fadeTime seconds, a step each frame.
    /// </summary>
    public void ControlSound(bool on, float fadeTime)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(on ? 1f : 0f, fadeTime));
    }

    IEnumerator Fade(float target, float fadeTime)
    {
        float start = audio.volume;
        for (float t = 0; t < fadeTime; t += Time.deltaTime)
        {
            audio.volume = Mathf.Lerp(start, target, t / fadeTime);
            yield return null;
        }
        audio.volume = target;
    }
}
