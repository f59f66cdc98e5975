/*
 * Sets the static Instance in Awake and loads scenes by name through SceneManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 场景切换
/// </summary>
public class ScenesManager : MonoBehaviour
{
    public static ScenesManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void ChangeScene(string name)
    {
        SceneManager.LoadScene(name);
    }
}
