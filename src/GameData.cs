using System;
using UnityEngine;

/// <summary>
/// The game's levels with their saved star ratings, the current localization and the episode rules.
/// Every scene has one on an object named "GameData", built first, so it is loaded before the other
/// scripts wake.
/// </summary>
public class GameData : MonoBehaviour
{
  public const string K_LANGUAGE_KEY = "Language";
  public const string K_STARS_KEY_PREFIX = "Stars_";

  /// <summary>
  /// The shipped languages, in the order the language button steps through them.
  /// </summary>
  public static readonly string[] K_LANGUAGES = { "english", "french" };

  /// <summary>
  /// The sign-in service's answer, asked again whenever a scene loads.
  /// </summary>
  public static bool SocialAuthenticationSuccess = false;

  /// <summary>
  /// A scene switch, off in every scene: it passes the purchase check, so only tests turn it on.
  /// </summary>
  public bool GameCheatActive = false;

  public Level[] GameLevels;
  public LocalizationScriptableObject CurrentLocalization;
  public string CurrentLanguage;

  private string[] _starRatingKeys;

  protected void Awake()
  {
    this.LoadLevels();
    this.LoadLocalization();
    Social.localUser.Authenticate(success => SocialAuthenticationSuccess = success);
  }

  public bool IsGameCheatActive()
  {
    return GameCheatActive;
  }

  public AcquisitionTypeEnum GetEpisodeAcquisitionType(WorldsEnum aWorld)
  {
    if (aWorld == WorldsEnum.city || aWorld == WorldsEnum.mines)
    {
      return AcquisitionTypeEnum.Purchase;
    }
    return AcquisitionTypeEnum.Free;
  }

  /// <summary>
  /// The first world is open; any other stays locked until every level of the world before it has a
  /// star, then waits for its purchase when it is sold.
  /// </summary>
  public EpisodeAvailabilityEnum GetEpisodeAvailability(WorldsEnum aWorld)
  {
    if (aWorld == WorldsEnum.meadow)
    {
      return EpisodeAvailabilityEnum.unlocked;
    }
    foreach (Level level in GameLevels)
    {
      if (level.GetWorld() == aWorld - 1 && level.GetStarRating() == 0)
      {
        return EpisodeAvailabilityEnum.locked;
      }
    }
    if (this.GetEpisodeAcquisitionType(aWorld) == AcquisitionTypeEnum.Purchase
      && GameObject.Find("Scripts").GetComponent<Purchaser>().IsEpisodePurchased(aWorld) == false)
    {
      return EpisodeAvailabilityEnum.purchase;
    }
    return EpisodeAvailabilityEnum.unlocked;
  }

  /// <summary>
  /// Called by name from LanguageButton: the next shipped language, saved.
  /// </summary>
  public void OnLanguageChange()
  {
    PlayerPrefs.SetInt(K_LANGUAGE_KEY, (PlayerPrefs.GetInt(K_LANGUAGE_KEY, 0) + 1) % K_LANGUAGES.Length);
    this.LoadLocalization();
  }

  /// <summary>
  /// Called by name from ResetButton: every star rating is cleared, saved and read back.
  /// </summary>
  public void OnResetGame()
  {
    foreach (string key in _starRatingKeys)
    {
      PlayerPrefs.SetInt(key, 0);
    }
    this.LoadLevels();
  }

  /// <summary>
  /// One level a line of levels.txt: world, style, star potential, tutorial, then the usages of the
  /// five hazards in TrackNodesEnum order. A rating is saved under the world and the level's number
  /// in it, e.g. "Stars_meadow_1".
  /// </summary>
  private void LoadLevels()
  {
    string[] lines = ReadLevelLines();
    GameLevels = new Level[lines.Length];
    _starRatingKeys = new string[lines.Length];

    for (int index = 0; index < lines.Length; index++)
    {
      string[] values = lines[index].Split(' ', StringSplitOptions.RemoveEmptyEntries);
      WorldsEnum world = Enum.Parse<WorldsEnum>(values[0]);

      HazardButtonData[] hazards = new HazardButtonData[5];
      for (int hazardIndex = 0; hazardIndex < hazards.Length; hazardIndex++)
      {
        hazards[hazardIndex] = new HazardButtonData { Type = (TrackNodesEnum)(hazardIndex + 1), Usage = int.Parse(values[4 + hazardIndex]) };
      }

      int number = 1 + Array.FindAll(GameLevels, level => level != null && level.GetWorld() == world).Length;
      _starRatingKeys[index] = K_STARS_KEY_PREFIX + world + "_" + number;

      GameLevels[index] = new Level(world, Enum.Parse<LevelStylesEnum>(values[1]), int.Parse(values[2]), Enum.Parse<TutorialsEnum>(values[3]), hazards, PlayerPrefs.GetInt(_starRatingKeys[index], 0));
    }
  }

  /// <summary>
  /// The lines of levels.txt, one a level.
  /// </summary>
  public static string[] ReadLevelLines()
  {
    return Resources.Load<TextAsset>("levels").text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
  }

  private void LoadLocalization()
  {
    CurrentLanguage = K_LANGUAGES[PlayerPrefs.GetInt(K_LANGUAGE_KEY, 0)];
    CurrentLocalization = Resources.Load<LocalizationScriptableObject>("localization_" + CurrentLanguage);
  }
}
