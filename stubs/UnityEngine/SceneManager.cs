// Stand-in for the game engine's scene loading (UnityEngine.SceneManagement): a load replaces every
// object not kept by DontDestroyOnLoad with what the host's builder for that scene makes.
namespace UnityEngine.SceneManagement
{
  public static class SceneManager
  {
    public static void LoadScene(string aSceneName)
    {
      Engine.LoadScene(aSceneName);
    }

    public static AsyncOperation LoadSceneAsync(string aSceneName)
    {
      AsyncOperation load = new AsyncOperation(aSceneName);
      Engine._loads.Add(load);
      return load;
    }
  }
}

namespace UnityEngine
{
  /// <summary>
  /// Its progress climbs to 0.9 over three frames; the scene loads the frame after that once
  /// activation is allowed.
  /// </summary>
  public class AsyncOperation
  {
    private readonly string _sceneName;

    public float progress = 0.0f;
    public bool allowSceneActivation = true;

    internal AsyncOperation(string aSceneName)
    {
      _sceneName = aSceneName;
    }

    internal void Step()
    {
      if (progress < 0.9f)
      {
        progress = System.Math.Min(0.9f, progress + 0.3f);
      }
      else if (allowSceneActivation)
      {
        progress = 1.0f;
        Engine._loads.Remove(this);
        Engine.LoadScene(_sceneName);
      }
    }
  }
}
