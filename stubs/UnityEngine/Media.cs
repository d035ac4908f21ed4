// Stand-in for the game engine (UnityEngine): sound, animation, cameras and canvases. Nothing is
// drawn or heard; each keeps the state the scripts read back.
namespace UnityEngine
{
  public class Sprite : Object
  {
  }

  public class AudioClip : Object
  {
    public float length;
  }

  /// <summary>
  /// Plays for its clip's length of frame time, or until stopped when it loops.
  /// </summary>
  public class AudioSource : Behaviour
  {
    public AudioClip clip;
    public bool mute = false;
    public bool loop = false;
    private float _timeLeft = 0.0f;

    public bool isPlaying
    {
      get { return _timeLeft > 0.0f; }
    }

    public void Play()
    {
      _timeLeft = clip.length;
    }

    internal void Step(float aSeconds)
    {
      if (loop == false)
      {
        _timeLeft -= aSeconds;
      }
    }
  }

  public static class AudioListener
  {
    public static float volume = 1.0f;
  }

  /// <summary>
  /// Keeps the last trigger so that it can be shown.
  /// </summary>
  public class Animator : Behaviour
  {
    public string LastTrigger;

    public void SetTrigger(string aName)
    {
      LastTrigger = aName;
    }
  }

  /// <summary>
  /// An orthographic camera: it sees orthographicSize world units above and below its position,
  /// and as many as the screen's aspect gives to either side.
  /// </summary>
  public class Camera : Behaviour
  {
    public float orthographicSize = 5.0f;

    public static Camera main
    {
      get { return Object.FindObjectOfType<Camera>(); }
    }

    public Vector3 WorldToViewportPoint(Vector3 aPosition)
    {
      Vector3 center = this.transform.position;
      return new Vector3(
        (aPosition.x - center.x) / (2.0f * orthographicSize * Aspect()) + 0.5f,
        (aPosition.y - center.y) / (2.0f * orthographicSize) + 0.5f,
        aPosition.z - center.z);
    }

    public Vector3 ScreenToWorldPoint(Vector3 aPosition)
    {
      Vector3 center = this.transform.position;
      return new Vector3(
        center.x + (aPosition.x / Screen.width - 0.5f) * 2.0f * orthographicSize * Aspect(),
        center.y + (aPosition.y / Screen.height - 0.5f) * 2.0f * orthographicSize,
        center.z + aPosition.z);
    }

    private static float Aspect()
    {
      return (float)Screen.width / Screen.height;
    }
  }

  public class Canvas : Behaviour
  {
    public float scaleFactor = 1.0f;
  }
}
