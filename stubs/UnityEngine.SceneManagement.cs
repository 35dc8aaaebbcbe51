// A plain stand-in for Unity's scene manager: only what src/ and example/ call.
using System;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
    public int buildIndex;
}

public static class SceneManager
{
    public static string[] buildOrder;
    static Scene active;

    public static void LoadScene(string sceneName) => active = new Scene { name = sceneName, buildIndex = Array.IndexOf(buildOrder, sceneName) };
    public static void LoadScene(int buildIndex) => LoadScene(buildOrder[buildIndex]);

    public static Scene GetActiveScene() => active;
}
