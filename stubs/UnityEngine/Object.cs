// Stand-in for the game engine (UnityEngine): its object model, life cycle and messages, with only
// the members that the game's scripts and the example host call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
  /// <summary>
  /// Base of everything the engine manages.
  /// </summary>
  public class Object
  {
    public virtual string name { get; set; }

    /// <summary>
    /// The scripts only instantiate prefabs, which are built afresh from the host's recipe.
    /// </summary>
    public static Object Instantiate(Object aOriginal)
    {
      return ((Prefab)aOriginal).Build();
    }

    public static void Destroy(Object aObject)
    {
      if (aObject is GameObject gameObject)
      {
        Engine.Remove(gameObject);
      }
      else if (aObject is Component component)
      {
        component._destroyed = true;
        component.gameObject._components.Remove(component);
      }
    }

    public static void DontDestroyOnLoad(Object aTarget)
    {
      ((GameObject)aTarget)._persistent = true;
    }

    public static T FindObjectOfType<T>() where T : Component
    {
      foreach (GameObject gameObject in Engine.Objects)
      {
        if (gameObject.activeInHierarchy && gameObject.GetComponent<T>() != null)
        {
          return gameObject.GetComponent<T>();
        }
      }
      return null;
    }
  }

  public sealed class GameObject : Object
  {
    internal readonly List<Component> _components = new List<Component>();
    internal bool _active = true;
    internal bool _persistent = false;
    internal bool _destroyed = false;

    /// <summary>
    /// Every object's transform is a RectTransform, its first component.
    /// </summary>
    public GameObject(string aName)
    {
      this.name = aName;
      _components.Add(new RectTransform { _gameObject = this });
      Engine.Objects.Add(this);
    }

    public Transform transform
    {
      get { return (Transform)_components[0]; }
    }

    public GameObject gameObject
    {
      get { return this; }
    }

    public bool activeSelf
    {
      get { return _active; }
    }

    public bool activeInHierarchy
    {
      get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    /// <summary>
    /// At run time the new component wakes at once; while a scene or prefab is built it wakes with
    /// the rest once building ends.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
      T component = new T();
      component._gameObject = this;
      _components.Add(component);
      Engine.Wake();
      return component;
    }

    public T GetComponent<T>() where T : Component
    {
      foreach (Component component in _components)
      {
        if (component is T found)
        {
          return found;
        }
      }
      return null;
    }

    /// <summary>
    /// Activation wakes the components that never woke; deactivation stops the coroutines below.
    /// </summary>
    public void SetActive(bool aValue)
    {
      _active = aValue;
      if (aValue)
      {
        Engine.Wake();
      }
      else
      {
        Engine.StopCoroutines(this);
      }
    }

    /// <summary>
    /// Calls the method on every script of this object that has it, whatever its visibility, with
    /// the value when it takes one.
    /// </summary>
    public void SendMessage(string aMethodName, object aValue = null)
    {
      bool received = false;
      foreach (Component component in _components.ToArray())
      {
        MethodInfo method = Engine.Method(component, aMethodName);
        if (component is MonoBehaviour && method != null)
        {
          received = true;
          Engine.Invoke(component, method, aValue);
        }
      }
      if (received == false)
      {
        Debug.LogError("SendMessage " + aMethodName + " has no receiver!");
      }
    }

    /// <summary>
    /// Active objects only.
    /// </summary>
    public static GameObject Find(string aName)
    {
      return Engine.Objects.Find(gameObject => gameObject.name == aName && gameObject.activeInHierarchy);
    }
  }

  public class Component : Object
  {
    internal GameObject _gameObject;
    internal bool _destroyed = false;

    public GameObject gameObject
    {
      get { return _gameObject; }
    }

    public Transform transform
    {
      get { return _gameObject.transform; }
    }

    public override string name
    {
      get { return _gameObject.name; }
      set { _gameObject.name = value; }
    }

    public T GetComponent<T>() where T : Component
    {
      return _gameObject.GetComponent<T>();
    }

    public void SendMessage(string aMethodName, object aValue = null)
    {
      _gameObject.SendMessage(aMethodName, aValue);
    }
  }

  public class Behaviour : Component
  {
    public bool enabled { get; set; } = true;
  }

  public class MonoBehaviour : Behaviour
  {
    internal bool _awoken = false;
    internal bool _started = false;
    internal readonly List<IEnumerator> _coroutines = new List<IEnumerator>();

    /// <summary>
    /// The body runs at once up to its first yield, then one step a frame.
    /// </summary>
    public Coroutine StartCoroutine(IEnumerator aRoutine)
    {
      if (aRoutine.MoveNext())
      {
        _coroutines.Add(aRoutine);
      }
      return new Coroutine();
    }

    public Coroutine StartCoroutine(string aMethodName, object aValue = null)
    {
      return StartCoroutine((IEnumerator)Engine.Invoke(this, Engine.Method(this, aMethodName), aValue));
    }
  }

  public sealed class Coroutine
  {
  }

  public class ScriptableObject : Object
  {
  }
}
