using System;
using System.IO;
using System.Reflection;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the example program does: a new start, then the host's commands.
/// </summary>
public static class Play
{
  /// <summary>
  /// A new start of the program: nothing saved or paid, the first world selected.
  /// </summary>
  public static void NewGame()
  {
    Engine.Reset();
    AppStore.PaidByTest.Clear();
    typeof(Main).GetField("_selectedWorld", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, WorldsEnum.meadow);
    Commands.Start();
  }

  public static void Run(params string[] aCommands)
  {
    foreach (string command in aCommands)
    {
      Commands.Run(command);
    }
  }

  /// <summary>
  /// Gives each of the world's first levels a star.
  /// </summary>
  public static void Star(string aWorld, int aLevels)
  {
    for (int number = 1; number <= aLevels; number++)
    {
      PlayerPrefs.SetInt(GameData.K_STARS_KEY_PREFIX + aWorld + "_" + number, 1);
    }
  }

  /// <summary>
  /// What the game logs while the commands run.
  /// </summary>
  public static string Logged(params string[] aCommands)
  {
    TextWriter console = Console.Out;
    StringWriter log = new StringWriter();
    Console.SetOut(log);
    try
    {
      Run(aCommands);
    }
    finally
    {
      Console.SetOut(console);
    }
    return log.ToString();
  }

  public static GameObject Find(string aPath)
  {
    return Commands.Find(aPath);
  }

  public static bool Active(string aPath)
  {
    return Find(aPath).activeInHierarchy;
  }

  public static string Sprite(string aPath)
  {
    return Find(aPath).GetComponent<Image>().sprite?.name;
  }

  public static string Text(string aPath)
  {
    return Find(aPath).GetComponent<Text>().text;
  }

  public static Vector2 Position(string aPath)
  {
    return Find(aPath).GetComponent<RectTransform>().anchoredPosition;
  }
}
