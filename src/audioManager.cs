/*
 * Keeps one audio object, made on first use, that survives scene loads and owns two AudioSources:
 * a looping one for music and one for overlapping effects. Clips load from Resources by path, and
 * a path that gives no clip is skipped without error. Volumes come from PlayerPrefs when the
 * sources are made, defaulting to 1 when never set. SetVolume updates both the stored pref and the
 * live source, so the change is heard at once and kept for the next run.
 */
using UnityEngine;

/// <summary>
/// Plays the main music (looped) and sound effects; both volumes are kept in PlayerPrefs.
/// </summary>
public class audioManager : MonoBehaviour
{
    private static audioManager instance;

    private AudioSource musicSource;
    private AudioSource effectSource;

    public static audioManager GetInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("audioManager");
            DontDestroyOnLoad(go);
            // AddComponent runs Awake straight away, so both sources exist before GetInstance
            // returns.
            instance = go.AddComponent(typeof(audioManager)) as audioManager;
        }
        return instance;
    }

    void Awake()
    {
        musicSource = gameObject.AddComponent<AudioSource>();
        musicSource.loop = true;
        musicSource.volume = GetVolume(true);
        effectSource = gameObject.AddComponent<AudioSource>();
        effectSource.volume = GetVolume(false);
    }

    public void PlaySoundEffect(string path)
    {
        AudioClip clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        if (clip != null)
        {
            // PlayOneShot layers effects without cutting off one another or the music on the other
            // source.
            effectSource.PlayOneShot(clip);
        }
    }

    public void PlayMainMuisc(string path)
    {
        AudioClip clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        if (clip != null)
        {
            musicSource.clip = clip;
            musicSource.Play();
        }
    }

    public float GetVolume(bool music)
    {
        return PlayerPrefs.GetFloat(music ? "musicVolume" : "effectVolume", 1);
    }

    public void SetVolume(float value, bool music)
    {
        PlayerPrefs.SetFloat(music ? "musicVolume" : "effectVolume", value);
        if (music)
        {
            musicSource.volume = value;
        }
        else
        {
            effectSource.volume = value;
        }
    }
}
