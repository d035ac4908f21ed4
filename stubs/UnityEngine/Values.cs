// Stand-in for the game engine (UnityEngine): its value types and the inspector attributes, which
// have no effect here.
using System;

namespace UnityEngine
{
  public struct Vector2
  {
    public float x;
    public float y;

    public Vector2(float aX, float aY)
    {
      x = aX;
      y = aY;
    }
  }

  public struct Vector3
  {
    public float x;
    public float y;
    public float z;

    public Vector3(float aX, float aY, float aZ)
    {
      x = aX;
      y = aY;
      z = aZ;
    }
  }

  public struct Color
  {
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float aR, float aG, float aB, float aA)
    {
      r = aR;
      g = aG;
      b = aB;
      a = aA;
    }
  }

  public struct Rect
  {
    public float width;
    public float height;
  }

  public class SerializeField : Attribute
  {
  }

  public class TooltipAttribute : Attribute
  {
    /// <summary>
    /// Drops the text, which Unity keeps in its tooltip field.
    /// </summary>
    public TooltipAttribute(string aTooltip)
    {
    }
  }

  public class CreateAssetMenuAttribute : Attribute
  {
    public string fileName;
    public string menuName;
    public int order;
  }
}
