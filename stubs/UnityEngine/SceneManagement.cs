// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the host registers a builder per scene name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene { public string name { get; internal set; } }

public static class SceneManager
{
    internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
    static string active;

    public static Scene GetActiveScene() => new Scene { name = active };

    // destroys every root object, then builds the scene
    public static void LoadScene(string sceneName)
    {
        if (!builders.TryGetValue(sceneName, out Action build))
        {
            Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return;
        }
        foreach (var t in Host.roots.ToList()) Object.Destroy(t.gameObject);
        active = sceneName;
        build();
    }
}
