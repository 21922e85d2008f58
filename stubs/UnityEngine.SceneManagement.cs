// Stand-in for the Unity engine's scene management: the build settings' scenes, each a name and the action that builds it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public record struct Scene(string name, int buildIndex);

public static class SceneManager
{
    public static List<(string name, Action build)> scenes = new();
    static Scene active;
    public static Scene GetActiveScene() => active;
    public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));

    public static void LoadScene(int sceneBuildIndex)
    {
        // Loads at once, unlike Unity's next-frame load.
        PlayerLoop.objects.Clear();
        active = new Scene(scenes[sceneBuildIndex].name, sceneBuildIndex);
        scenes[sceneBuildIndex].build();
    }
}
