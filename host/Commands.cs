/*
 * Starts the game and then turns text commands into the input the game's scripts would get. Start
 * sets the screen size, registers the scene builders, loads the main menu and creates a looping
 * music object that is kept across scene loads. Run splits each line into words and dispatches on
 * the first one. Find resolves a slash path to an object, and tap, drag and show act on it. Show
 * prints an object tree, one line per object, using Append, Alpha and Format to add only the
 * details that differ from their defaults.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
  /// <summary>
  /// The example program's part of the engine: it starts the game and turns each command line into
  /// what the engine would pass to the scripts.
  /// </summary>
  public static class Commands
  {
    /// <summary>
    /// A 1920x1080 screen, the main menu, and the music that MusicPlayer keeps across scene loads.
    /// </summary>
    public static void Start()
    {
      Screen.width = 1920;
      Screen.height = 1080;
      // Builders are registered before the first load so that "sceneMainMenu" has a builder to
      // run.
      Scenes.Register();
      SceneManager.LoadScene("sceneMainMenu");

      // SoundManager.Apply finds this object by the name "MusicPlayer" and mutes its AudioSource,
      // so the name must stay as it is.
      GameObject music = new GameObject("MusicPlayer");
      AudioSource source = music.AddComponent<AudioSource>();
      source.clip = new AudioClip { name = "music", length = 120.0f };
      source.loop = true;
      source.Play();
      music.AddComponent<MusicPlayer>();
      Engine.Frame();
    }

    /// <summary>
    /// One command: load SCENE, tap PATH, drag PATH X1 Y1 X2 Y2, wait SECONDS, show [PATH],
    /// screen W H, pref KEY VALUE.
    /// </summary>
    public static void Run(string aLine)
    {
      // RemoveEmptyEntries makes runs of spaces count as one separator, and a blank line gives
      // zero words, which falls into the "" case and does nothing. A command with too few words
      // throws on the index, and Program's loop catches that and prints it.
      string[] words = aLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
      switch (words.Length == 0 ? "" : words[0])
      {
        case "":
          break;
        case "load":
          SceneManager.LoadScene(words[1]);
          Engine.Frame();
          break;
        case "tap":
          Tap(Find(words[1]));
          break;
        case "drag":
          GameObject dragged = Find(words[1]);
          // The pointer is at the start point for OnBeginDrag and at the end point for OnDrag and
          // OnEndDrag. For example, "drag X 100 200 300 200" begins at (100,200) and ends at
          // (300,200), with no steps in between.
          Input.mousePosition = new Vector3(Number(words[2]), Number(words[3]), 0);
          dragged.SendMessage("OnBeginDrag");
          Input.mousePosition = new Vector3(Number(words[4]), Number(words[5]), 0);
          dragged.SendMessage("OnDrag");
          dragged.SendMessage("OnEndDrag");
          break;
        case "wait":
          // Seconds may be fractional, as in "wait 0.5".
          Engine.Run(Number(words[1]));
          break;
        case "show":
          if (words.Length > 1)
          {
            Show(Find(words[1]), "");
          }
          else
          {
            Console.WriteLine("scene " + Engine.SceneName + " volume=" + AudioListener.volume);
            // Root objects are those without a parent, and each one prints its whole subtree.
            Engine.Objects.FindAll(gameObject => gameObject.transform.parent == null).ForEach(root => Show(root, ""));
          }
          break;
        case "screen":
          // The cast truncates, so "screen 2436.9 1125" sets the width to 2436.
          Screen.width = (int)Number(words[1]);
          Screen.height = (int)Number(words[2]);
          break;
        case "pref":
          // Only integer prefs can be set. "pref Sound 0" stores 0 under "Sound".
          PlayerPrefs.SetInt(words[1], (int)Number(words[2]));
          break;
        default:
          Console.WriteLine("unknown command: " + words[0]);
          break;
      }
    }

    /// <summary>
    /// An object's name (an active one first), then child names or indexes: "LevelSelector/0".
    /// </summary>
    public static GameObject Find(string aPath)
    {
      string[] names = aPath.Split('/');
      // An object found by GameObject.Find wins. If none is found, the first object in
      // Engine.Objects with that name is used.
      Transform found = (GameObject.Find(names[0]) ?? Engine.Objects.Find(gameObject => gameObject.name == names[0]))?.transform;
      for (int index = 1; index < names.Length && found != null; index++)
      {
        // A numeric segment within the child count picks a child by index. Anything else,
        // including a number that is out of range, is looked up as a child name. For example,
        // "LevelSelector/0" gives the first LevelButton.
        found = int.TryParse(names[index], out int child) && child < found.childCount ? found.GetChild(child) : found.Find(names[index]);
      }
      if (found == null)
      {
        // A segment that matches nothing makes found null, which also ends the loop above.
        throw new ArgumentException("no object " + aPath);
      }
      return found.gameObject;
    }

    /// <summary>
    /// A click, as the engine gives it: only to an active object with an enabled button.
    /// </summary>
    private static void Tap(GameObject aObject)
    {
      Button button = aObject.GetComponent<Button>();
      // An inactive object, a missing button or a disabled button only logs the tap. It never
      // reaches onClick.
      if (aObject.activeInHierarchy && button != null && button.enabled)
      {
        button.onClick.Invoke();
      }
      else
      {
        Console.WriteLine("tap ignored: " + aObject.name);
      }
    }

    private static void Show(GameObject aObject, string aIndent)
    {
      // The indent grows by two spaces per level of depth, set by the recursive call below.
      StringBuilder line = new StringBuilder(aIndent + aObject.name);
      Vector2 position = aObject.GetComponent<RectTransform>().anchoredPosition;
      Image image = aObject.GetComponent<Image>();
      Text text = aObject.GetComponent<Text>();
      AudioSource audio = aObject.GetComponent<AudioSource>();

      // Each detail is printed only when it differs from the default: inactive, a nonzero
      // position, a disabled button and so on.
      Append(line, aObject.activeSelf == false, " (inactive)");
      Append(line, position.x != 0 || position.y != 0, " pos=" + Format(position.x) + "," + Format(position.y));
      Append(line, image != null, " sprite=" + image?.sprite?.name + Alpha(image?.color));
      // Newlines are escaped so that each object stays on one output line.
      Append(line, text != null, " text=\"" + text?.text.Replace("\n", "\\n") + "\"" + (text?.enabled == false ? " hidden" : "") + Alpha(text?.color));
      Append(line, aObject.GetComponent<Button>()?.enabled == false, " disabled");
      Append(line, audio != null && audio.isPlaying, " playing");
      Append(line, audio != null && audio.mute, " muted");
      Append(line, aObject.GetComponent<Animator>()?.LastTrigger != null, " trigger=" + aObject.GetComponent<Animator>()?.LastTrigger);
      Append(line, aObject.GetComponent<CanvasScaler>() != null, " match=" + Format(aObject.GetComponent<CanvasScaler>()?.matchWidthOrHeight ?? 0));
      Console.WriteLine(line);

      foreach (Transform child in aObject.transform)
      {
        Show(child.gameObject, aIndent + "  ");
      }
    }

    private static void Append(StringBuilder aLine, bool aCondition, string aText)
    {
      if (aCondition)
      {
        aLine.Append(aText);
      }
    }

    private static string Alpha(Color? aColor)
    {
      // Full opacity prints nothing. For example, an alpha of 0.456 prints " alpha=0.46".
      return aColor?.a == 1.0f ? "" : " alpha=" + Format(aColor?.a ?? 0);
    }

    private static string Format(float aValue)
    {
      // The invariant culture always writes a dot as the decimal separator. Rounding to two places
      // keeps output such as 0.46 short.
      return Math.Round(aValue, 2).ToString(CultureInfo.InvariantCulture);
    }

    private static float Number(string aText)
    {
      // The invariant culture means "0.5" parses the same everywhere. Text that is not a number
      // throws a FormatException.
      return float.Parse(aText, CultureInfo.InvariantCulture);
    }
  }
}
