using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's way from scene to scene, on the "Scripts" object of every scene. The selected world
/// and level are static, so they outlive the scene loads that read them.
/// </summary>
public class Main : MonoBehaviour
{
  public const int K_IPHONEX_LONG_SIDE  = 2436;
  public const int K_IPHONEX_SHORT_SIDE = 1125;

  private static WorldsEnum _selectedWorld = WorldsEnum.meadow;
  private static Level      _selectedLevel = null;

  /// <summary>
  /// The tutorial's steps, assigned in the tutorials scene with the first one shown.
  /// </summary>
  public GameObject[] TutorialSteps;

  public static WorldsEnum GetSelectedWorldName()
  {
    return _selectedWorld;
  }

  public static Level GetSelectedLevel()
  {
    return _selectedLevel;
  }

  public void ChangeSelectedWorld(WorldsEnum aWorld)
  {
    _selectedWorld = aWorld;
  }

  public void OnWorldButton(WorldsEnum aWorld)
  {
    _selectedWorld = aWorld;
    SceneManager.LoadScene("sceneLevels");
  }

  /// <summary>
  /// Called by name from LevelSelector.
  /// </summary>
  public void OnLevelSelected(Level aLevel)
  {
    _selectedLevel = aLevel;
    SceneManager.LoadScene("sceneLoading");
  }

  public static bool IsDeviceiPhoneX(bool aPortrait)
  {
    if (aPortrait)
    {
      return Screen.width == K_IPHONEX_SHORT_SIDE && Screen.height == K_IPHONEX_LONG_SIDE;
    }
    return Screen.width == K_IPHONEX_LONG_SIDE && Screen.height == K_IPHONEX_SHORT_SIDE;
  }

  /// <summary>
  /// Called by name from NextButton: the next step shows in place of the current one, and after the
  /// last the main menu loads.
  /// </summary>
  public void OnTutorialNextButton()
  {
    int current = Array.FindIndex(TutorialSteps, step => step.activeSelf);
    TutorialSteps[current].SetActive(false);

    if (current + 1 < TutorialSteps.Length)
    {
      TutorialSteps[current + 1].SetActive(true);
    }
    else
    {
      SceneManager.LoadScene("sceneMainMenu");
    }
  }
}
