// Stand-in for the game engine (UnityEngine): the object hierarchy and its positions. Positions are
// not nested: an object's position and anchored position are one and the same point.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
  public class Transform : Component, IEnumerable
  {
    private Transform _parent = null;
    private readonly List<Transform> _children = new List<Transform>();

    public Vector3 position;

    public Transform parent
    {
      get { return _parent; }
    }

    public int childCount
    {
      get { return _children.Count; }
    }

    public Transform GetChild(int aIndex)
    {
      return _children[aIndex];
    }

    /// <summary>
    /// Among the direct children only.
    /// </summary>
    public Transform Find(string aName)
    {
      return _children.Find(child => child.name == aName);
    }

    public void SetParent(Transform aParent, bool aWorldPositionStays = true)
    {
      _parent?._children.Remove(this);
      _parent = aParent;
      _parent?._children.Add(this);
    }

    /// <summary>
    /// Over a copy, so children may be moved while they are walked.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      return _children.ToArray().GetEnumerator();
    }
  }

  public class RectTransform : Transform
  {
    /// <summary>
    /// The rect's size, set by the scene.
    /// </summary>
    public Vector2 sizeDelta;

    public Rect rect
    {
      get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; }
    }

    public Vector2 anchoredPosition
    {
      get { return new Vector2(position.x, position.y); }
      set { position = new Vector3(value.x, value.y, position.z); }
    }
  }
}
