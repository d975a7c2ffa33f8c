/*
 * Persists across scene loads and plays clips from three serialized lists through the single
 * AudioSource on its own object. Callers choose a list by method, then pass a clip index and a
 * volume. Clips are fired as one-shots, so they can overlap. StopAllSounds halts that source.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManagement : MonoBehaviour
{
    
    private static SoundManagement _instance;
    private AudioSource audioSource;
    [SerializeField] private List<AudioClip> ambienceAudioClips;
    [SerializeField] private List<AudioClip> gameplayAudioClips;
    [SerializeField] private List<AudioClip> sfxAudioClips;

    public static SoundManagement Instance => _instance;

    private void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
        }

        DontDestroyOnLoad(gameObject);

        audioSource = GetComponent<AudioSource>();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StopAllSounds()
    {
        // Stopping the source also cuts the one-shot clips playing on it.
        audioSource.Stop();

    }

    public void PlayAmbienceSound(int index, float volume)
    {
        // An index at or past the list's end is skipped silently. For example, index 6 with six
        // clips plays nothing.
        if(index < ambienceAudioClips.Count)
        {
            audioSource.PlayOneShot(ambienceAudioClips[index], volume);
        }
        
    }

    public void PlayGameplaySound(int index, float volume)
    {
        if (index < gameplayAudioClips.Count)
        {
            audioSource.PlayOneShot(gameplayAudioClips[index], volume);
        }

    }

    public void PlaySFXSound(int index, float volume)
    {
        if (index < sfxAudioClips.Count)
        {
            audioSource.PlayOneShot(sfxAudioClips[index], volume);
        }

    }
}
