/*
 * Coroutine that moves an AudioSource's volume in a straight line from its current level to a
 * target over a number of seconds, one step per frame.
 */
using System.Collections;
using UnityEngine;

public static class FadeAudioSource
{
    public static IEnumerator StartFade(AudioSource audioSource, float duration, float targetVolume)
    {
        float currentTime = 0;
        float start = audioSource.volume;
        while (currentTime < duration)
        {
            currentTime += Time.deltaTime;
            // Lerp clamps t to 1, so the frame that passes duration lands exactly on targetVolume.
            // With a duration of 0 the loop never runs.
            audioSource.volume = Mathf.Lerp(start, targetVolume, currentTime / duration);
            yield return null;
        }
        yield break;
    }
}
