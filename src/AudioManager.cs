using UnityEngine;

public class AudioManager
{
    static AudioSource _AudioSource;
    static GameObject _GlobalAudioObject;

    /// <summary>
    /// Creates one shared source the first time any member is used; every sound plays through it.
    /// It is kept across level loads.
    /// </summary>
    static AudioManager()
    {
        GameObject globalAudioObject = new GameObject("_Global Audio");
        Object.DontDestroyOnLoad(globalAudioObject);
        _AudioSource = globalAudioObject.AddComponent<AudioSource>();
        _AudioSource.audio.playOnAwake = false;
        _AudioSource.audio.dopplerLevel = 0f;

        _GlobalAudioObject = globalAudioObject;
    }

    public static void SetClipLocation(Vector3 clipLocation)
    {
        _GlobalAudioObject.transform.position = clipLocation;
    }

    public static void PlayNewSound(AudioClip inAudioClip)
    {
        // Stopping first means a new clip always cuts off the current one.
        AudioManager._AudioSource.Stop();
        AudioManager._AudioSource.clip = inAudioClip;
        AudioManager._AudioSource.Play();
    }

    public static void PlayIfAvailable(AudioClip inAudioClip)
    {
        // Skips the clip rather than queueing it while another sound plays.
        if (AudioManager._AudioSource.isPlaying == true) return;
        AudioManager.PlayNewSound(inAudioClip);
    }
}
