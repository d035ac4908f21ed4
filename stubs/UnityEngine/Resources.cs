// Stand-in for the game engine (UnityEngine): assets loaded from the output's Resources/ folder, and
// the prefabs that the host registers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
  public class TextAsset : Object
  {
    public TextAsset(string aText)
    {
      text = aText;
    }

    public string text { get; }
  }

  /// <summary>
  /// A prefab: Instantiate builds a new copy from the host's recipe.
  /// </summary>
  internal sealed class Prefab : Object
  {
    private readonly Func<GameObject> _build;

    internal Prefab(Func<GameObject> aBuild)
    {
      _build = aBuild;
    }

    internal GameObject Build()
    {
      return Engine.Build(_build);
    }
  }

  public static class Resources
  {
    internal static readonly Dictionary<string, Func<GameObject>> _prefabs = new Dictionary<string, Func<GameObject>>();

    public static Object Load(string aPath)
    {
      return Load<Object>(aPath);
    }

    /// <summary>
    /// A registered prefab, a TextAsset from path.txt, or a ScriptableObject from path.json with its
    /// public fields filled by name.
    /// </summary>
    public static T Load<T>(string aPath) where T : Object
    {
      string file = Folder(aPath);
      if (_prefabs.TryGetValue(aPath, out Func<GameObject> build))
      {
        return new Prefab(build) as T;
      }
      if (File.Exists(file + ".txt"))
      {
        return new TextAsset(File.ReadAllText(file + ".txt")) as T;
      }
      if (File.Exists(file + ".json"))
      {
        T asset = (T)Activator.CreateInstance(typeof(T));
        foreach (JsonProperty property in JsonDocument.Parse(File.ReadAllText(file + ".json")).RootElement.EnumerateObject())
        {
          FieldInfo field = typeof(T).GetField(property.Name);
          field?.SetValue(asset, Value(field.FieldType, property.Value));
        }
        return asset;
      }
      return null;
    }

    /// <summary>
    /// One sprite a file of the folder, named after the file, in name order.
    /// </summary>
    public static T[] LoadAll<T>(string aPath) where T : Object
    {
      string[] files = Directory.GetFiles(Folder(aPath));
      Array.Sort(files, StringComparer.Ordinal);
      return Array.ConvertAll(files, file => (T)(Object)new Sprite { name = Path.GetFileNameWithoutExtension(file) });
    }

    private static string Folder(string aPath)
    {
      return Path.Combine(AppContext.BaseDirectory, "Resources", aPath);
    }

    /// <summary>
    /// A string names a sprite where the field holds one.
    /// </summary>
    private static object Value(Type aType, JsonElement aValue)
    {
      if (aType == typeof(Sprite))
      {
        return new Sprite { name = aValue.GetString() };
      }
      if (aType.IsArray)
      {
        Array values = Array.CreateInstance(aType.GetElementType(), aValue.GetArrayLength());
        for (int index = 0; index < values.Length; index++)
        {
          values.SetValue(Value(aType.GetElementType(), aValue[index]), index);
        }
        return values;
      }
      return aValue.Deserialize(aType);
    }
  }
}
