using UnityEngine;

/// <summary>
/// 挂载到物体上 当用OnEnable事件进行调用时发送检查保存的请求
/// </summary>
public class OnEableToSave : MonoBehaviour {
    /// <summary>
    /// 保存脚本的引用
    /// </summary>
    public SimpleSave savego;    
    /// <summary>
    /// 当Enable时访问保存脚本进行保存
    /// </summary>
    void OnEnable()
    {
        //如果保存脚本不为空(没有引用 savego没有东西)则访问依赖对象的保存脚本
        //因为物体不能被控制Active就无法被保存
        if (savego != null)
        {
            // Saves every time the object is enabled, not only the first time.
            savego.Save();
        }
    }
}
