// Stand-in for the game engine's UI and events (UnityEngine.UI, UnityEngine.Events): widgets keep
// what the scripts set; a button's click runs its listeners.
using UnityEngine.Events;

namespace UnityEngine.Events
{
  public delegate void UnityAction();

  public class UnityEvent
  {
    private UnityAction _listeners;

    public void AddListener(UnityAction aCall)
    {
      _listeners += aCall;
    }

    public void Invoke()
    {
      _listeners?.Invoke();
    }
  }
}

namespace UnityEngine.UI
{
  public class Image : Behaviour
  {
    public Sprite sprite;
    public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
  }

  public class Text : Behaviour
  {
    public string text = "";
    public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    public int fontSize;
  }

  public class Button : Behaviour
  {
    public UnityEvent onClick = new UnityEvent();
  }

  public class CanvasScaler : Behaviour
  {
    public float matchWidthOrHeight;
  }
}
