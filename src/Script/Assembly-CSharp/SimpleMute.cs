using UnityEngine;
/// <summary>
/// 挂载到含有音源的物体上 根据AudioManager里面布尔值判断是否静音
/// </summary>
public class SimpleMute : MonoBehaviour {
    /// <summary>
    /// 音频源
    /// </summary>
    private AudioSource audiosource;
	// Use this for initialization
	void Awake () {
        audiosource = GetComponent<AudioSource>();
        //注册声音管理器的静音事件
        AudioManager.Instance.OnMute += OnMute;
	}
    /// <summary>
    /// 当物体被销毁时取消注册静音事件
    /// </summary>
    void OnDestroy()
    {
        // Unsubscribing stops the manager from calling OnMute on a destroyed object's AudioSource.
        AudioManager.Instance.OnMute -= OnMute;
    }
    void OnMute(bool ismute)
    {
        audiosource.mute = ismute;
    }
}
