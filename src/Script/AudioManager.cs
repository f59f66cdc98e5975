/*
 * Plays background music from the AudioSource on its own object, and one-off effects on temporary
 * child objects. Awake sets the static Instance and fetches that source, and Start plays it.
 * Effect mute is a flag copied onto each source GetPlay makes and announced through OnMute, so
 * effects made earlier change only if an OnMute listener changes them.
 */
using UnityEngine;

/// <summary>
/// 声音管理 背景音乐和音效
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    //音效数组
    public AudioClip[] clipArray;
    //背景音乐的音源
    private AudioSource musicSource;
    //音效是否静音
    private bool isMute;
    //静音事件 参数为是否静音
    public event System.Action<bool> OnMute;

    private void Awake()
    {
        Instance = this;
        musicSource = GetComponent<AudioSource>();
    }

    private void Start()
    {
        musicSource.Play();
    }

    //根据名字播放音效
    public void GetPlayByName(string name)
    {
        // Array.Find gives the first clip with that name, or null if none matches.
        AudioClip clip = System.Array.Find(clipArray, c => c.name == name);
        GetPlay(clip, transform.position, 1f, 1f, false);
    }

    //在位置上新建音源播放 播放完销毁
    public void GetPlay(AudioClip clip, Vector3 position, float volume, float pitch, bool loop)
    {
        GameObject go = new GameObject(clip.name);
        go.transform.SetParent(transform);
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.loop = loop;
        source.mute = isMute;
        source.Play();
        if (!loop)
        {
            Destroy(go, clip.length);
        }
    }

    public void SetMuteMusic()
    {
        musicSource.mute = !musicSource.mute;
    }

    public void SetAudioMute()
    {
        isMute = !isMute;
        if (OnMute != null)
        {
            OnMute(isMute);
        }
    }
}
