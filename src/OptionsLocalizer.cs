/*
 * Fills the options screen's button labels and reset-popup texts from the current language's
 * localization asset. The on/off wording comes from SoundManager's saved state. ApplyLocalization
 * looks up "GameData" and "SoundManager" by name, so both objects must exist in the scene. The
 * scene builder assigns each Text field to the text inside its button or popup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the options screen's texts in the current language, on the "OptionsLocalizer" object.
/// </summary>
public class OptionsLocalizer : MonoBehaviour
{
  public Text MusicButtonText;
  public Text SoundButtonText;
  public Text LanguageButtonText;
  public Text RestoreButtonText;
  public Text ResetButtonText;
  public Text ResetPopupTitle;
  public Text ResetPopupDescription;
  public Text ResetPopupOkButtonText;
  public Text ResetPopupCancelButtonText;

  /// <summary>
  /// Reads the localization and the sound state on every call, so it is right for whoever calls it
  /// first.
  /// </summary>
  public void ApplyLocalization()
  {
    GameData gameData = GameObject.Find("GameData").GetComponent<GameData>();
    LocalizationScriptableObject localization = gameData.CurrentLocalization;
    SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();

    // Each label is followed by the localized on or off word, for example the music label, a space
    // and the on word.
    this.MusicButtonText.text = localization.MusicButtonLabel + " " + (soundManager.IsMusicEnabled() ? localization.OnValue : localization.OffValue);
    this.SoundButtonText.text = localization.SoundButtonLabel + " " + (soundManager.IsSoundEnabled() ? localization.OnValue : localization.OffValue);

    // Only "french" gets the French label. Every other language gets the English one.
    if (gameData.CurrentLanguage == "french")
    {
      this.LanguageButtonText.text = localization.LanguageButtonLabelFrench;
    }
    else
    {
      this.LanguageButtonText.text = localization.LanguageButtonLabelEnglish;
    }

    this.RestoreButtonText.text = localization.RestorePurchasesButtonLabel;
    this.RestoreButtonText.fontSize = localization.RestorePurchasesButtonLabelFontSize;
    this.ResetButtonText.text = localization.ResetGameButtonLabel;
    this.ResetButtonText.fontSize = localization.ResetGameButtonLabelFontSize;

    this.ResetPopupTitle.text = localization.ResetGamePopupTitle;
    this.ResetPopupTitle.fontSize = localization.ResetGamePopupTitleFontSize;
    // Regex.Unescape turns escape sequences stored as text, such as a backslash followed by n,
    // into real characters like line breaks.
    this.ResetPopupDescription.text = System.Text.RegularExpressions.Regex.Unescape(localization.ResetGamePopupDescription);
    this.ResetPopupOkButtonText.text = localization.ResetGamePopupOkButton;
    this.ResetPopupCancelButtonText.text = localization.ResetGamePopupCancelButton;
    this.ResetPopupCancelButtonText.fontSize = localization.ResetGamePopupCancelButtonFontSize;
  }
}
