/*
 * On click, asks ScenesManager to switch to the scene named in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class SimpleChengeScene : BaseClick {
    [Tooltip("输入需要转换的场景的编码的名字")]
    public string SceneName;
    /// <summary>
    /// 增加点击事件 切换场景
    /// </summary>
    protected override void OnClick()
    {
        ScenesManager.Instance.ChangeScene(SceneName);
    }
}
