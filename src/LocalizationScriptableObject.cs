/*
 * A ScriptableObject asset holding one language's interface content: text strings, sprites with
 * words drawn into them, and font sizes kept next to some labels. Assets are created from the
 * editor's asset menu and filled in the Inspector. GameData exposes the current one through
 * CurrentLocalization, and MainMenuLocalizer reads from it.
 */
using UnityEngine;

/// <summary>
/// Class <see cref="LocalizationScriptableObject"/>
/// </summary>
[CreateAssetMenu(fileName = "localization_", menuName = "Tiny Derby/Localization", order = 1)]
public class LocalizationScriptableObject : ScriptableObject
{
  /// <summary>
  /// Generic labels
  /// </summary>
  public Sprite PlayButtonWord;
  /// <summary>
  /// Matched by index to MainMenuLocalizer.EpisodeTitles, so it needs at least as many entries as
  /// there are episode title objects.
  /// </summary>
  public Sprite[] EpisodeLabels;

  public string LockedEpisodePopupTitle;
  /// <summary>
  /// Applied as the Text fontSize of the locked episode popup title.
  /// </summary>
  public int LockedEpisodePopupTitleFontSize;
  /// <summary>
  /// Passed through Regex.Unescape before display, so escape sequences written in the asset, such
  /// as a backslash followed by n, become real characters.
  /// </summary>
  public string LockedEpisodePopupDescription;
  /// <summary>
  /// Also used as the OK label of the social-not-connected popup.
  /// </summary>
  public string LockedEpisodePopupOkButton;

  /// <summary>
  /// Unescaped the same way as the locked episode description before it is shown.
  /// </summary>
  public string SocialNotConnectedPopupDescription;

  /// <summary>
  /// Returned by MainMenuLocalizer.GetPlayButtonFreeTagSprite.
  /// </summary>
  public Sprite LockedPlayButtonFreeTag;

  /// <summary>
  /// Settings Popup
  /// </summary>
  public string SelfCredit;
  public string AudioCreditsTitle;
  public string ThanksCreditsTitle;

  public string MusicButtonLabel;
  public string SoundButtonLabel;
  public string OnValue;
  public string OffValue;

  public string LanguageButtonLabelEnglish;
  public string LanguageButtonLabelFrench;
  public string LanguageButtonLabelItalian;
  public string LanguageButtonLabelGerman;
  public string LanguageButtonLabelSpanish;
  public string LanguageButtonLabelChinese;

  public string RestorePurchasesButtonLabel;
  public int RestorePurchasesButtonLabelFontSize;

  public string ResetGameButtonLabel;
  public int ResetGameButtonLabelFontSize;

  public string ResetGamePopupTitle;
  public int ResetGamePopupTitleFontSize;

  public string ResetGamePopupDescription;
  public string ResetGamePopupOkButton;

  public string ResetGamePopupCancelButton;
  public int ResetGamePopupCancelButtonFontSize;

  public string CheatButtonLabel;

  /// <summary>
  /// Tutorials Menu
  /// </summary>
  public string TutorialsMenuTitle;

  public string HowToPlayButtonLabel;
  public string KnockoutButtonLabel;
  public string ChampionButtonLabel;
  public string SwapButtonLabel;
  public int SwapButtonLabelFontSize;
  public string TurboRaceButtonLabel;
  public string FlyersButtonLabel;
  public string ObstaclesButtonLabel;
  public string GhostHazardButtonLabel;
  public int GhostHazardButtonLabelFontSize;
  public string NightTimeButtonLabel;
  public string EvilTwinButtonLabel;
  public int EvilTwinButtonLabelFontSize;
  public string TrafficConeButtonLabel;
  public string WoodpeckerButtonLabel;
  public int WoodpeckerButtonLabelFontSize;
  public string GhostCharacterButtonLabel;
  public string CrashDummyButtonLabel;
  public int CrashDummyButtonLabelFontSize;
  public string YinyangButtonLabel;

  /// <summary>
  /// How to play Tutorial
  /// </summary>
  public string HowToPlayTitle;
  public string HowToPlayStep1Subtitle;
  public string HowToPlayStep1BadGuys;
  public string HowToPlayStep1GoodGuy;
  public string HowToPlayStep2Subtitle;

  /// <summary>
  /// How to play mode Tutorial
  /// </summary>
  public string KnockoutTitle;
  public string KnockoutDescription;
  public string ChampionTitle;
  public string ChampionDescription1;
  public string ChampionDescription2;
  public string SwapTitle;
  public string SwapDescription;
  public string TurboRaceTitle;
  public string TurboRaceDescription;

  /// <summary>
  /// In game Tutorial
  /// </summary>
  public string FlyersTitle;
  public string FlyersDescription1;
  public string FlyersDescription2;
  public string ObstaclesTitle;
  public string ObstaclesDescription1;
  public string ObstaclesDescription2;
  public string GhostHazardTitle;
  public string GhostHazardDescription;
  public string NightTimeTitle;
  public string NightTimeDescription1;
  public string NightTimeDescription2;
  public int NightTimeDescription2FontSize;
  public string EvilTwinTitle;
  public string EvilTwinDescription1;
  public string EvilTwinDescription2;

  public string TrafficConeTitle;
  public string TrafficConeDescription1;
  public string TrafficConeDescription2;

  public string WoodpeckerTitle;
  public string WoodpeckerDescription1;
  public string WoodpeckerDescription2;

  public string GhostCharacterTitle;
  public string GhostCharacterDescription1;
  public string GhostCharacterDescription2;

  public string CrashDummyTitle;
  public string CrashDummyDescription1;
  public int CrashDummyDescription1FontSize;
  public string CrashDummyDescription2;

  public string YinyangTitle;
  public string YinyangDescription1;
  public int YinyangDescription1FontSize;
  public string YinyangDescription2;

  /// <summary>
  /// Game labels
  /// </summary>
  public Sprite FinalSprintLabel;

  /// <summary>
  /// Holds a sprite name as text, unlike the Sprite fields around it.
  /// </summary>
  public string PositionTagsSpriteName;
  public Sprite NewHighscoreStamp;

  public Sprite LastRacerTag;
  public string LastRacerPopupTitle1;
  public string LastRacerPopupTitle2;
  public string LastRacerPopupDescription;
  public int LastRacerPopupDescriptionFontSize;
  public string LastRacerPopupOkButton;

  public Sprite CrashingTag;
  public string CrashingPopupTitle1;
  public int CrashingPopupTitle1FontSize;
  public string CrashingPopupTitle2;
  public string CrashingPopupDescription;
  public int CrashingPopupDescriptionFontSize;
  public string CrashingPopupOkButton;

  /// <summary>
  /// Store information
  /// </summary>
  public string NewEpisodePopupTitle;
  public int NewEpisodePopupTitleFontSize;
  public string NewEpisodePopupUnlockedDescription;
  public int NewEpisodePopupUnlockedDescriptionFontSize;

  public string NewEpisodePopupToBuyDescriptionPart1;
  public string NewEpisodePopupToBuyDescriptionPart2;
  public int NewEpisodePopupToBuyDescriptionFontSize;

  public string NewEpisodePopupOkButton;

  public string RestorePurchaseCompleted;
  public string RestorePurchaseFailed;
}
