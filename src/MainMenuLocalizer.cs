/*
 * Applies the current localization asset to main menu elements. Awake reads GameData's current
 * localization and puts its episode label sprites on the EpisodeTitles images. The popup methods
 * fill the assigned Text fields, and the getters hand out localized sprites.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sample script class <see cref="MainMenuLocalizer"/>.
/// </summary>

public class MainMenuLocalizer : MonoBehaviour
{
  private LocalizationScriptableObject _localization;

  public GameObject[] EpisodeTitles;
  public Text _lockedPopupTitle;
  public Text _lockedPopupDescription;
  public Text _lockedPopupOkButtonText;
  public Text _socialNotConnectedPopupDescription;
  public Text _socialNotConnectedPopupOkButtonText;

  /// <summary>
  /// An empty constructor.
  /// </summary>
  public MainMenuLocalizer()
  {
  }

  private void Awake()
  {
    this._localization = GameObject.Find("GameData").GetComponent<GameData>().CurrentLocalization;
    // Title i gets EpisodeLabels[i], so the asset must have at least as many labels as there are
    // titles.
    for (int index = 0; index < this.EpisodeTitles.Length; index++)
    {
      this.EpisodeTitles[index].GetComponent<Image>().sprite = this._localization.EpisodeLabels[index];
    }
  }

  public void SetLockedEpisodePopupLocalization()
  {
	  this._lockedPopupTitle.text = this._localization.LockedEpisodePopupTitle;
	  this._lockedPopupTitle.fontSize = this._localization.LockedEpisodePopupTitleFontSize;

	  // Unescape turns escape sequences stored in the asset, such as a backslash followed by n,
	  // into the real characters.
	  this._lockedPopupDescription.text = System.Text.RegularExpressions.Regex.Unescape(this._localization.LockedEpisodePopupDescription);

	  this._lockedPopupOkButtonText.text = this._localization.LockedEpisodePopupOkButton;
  }

  public void SetSocialNotConnectedPopupLocalization()
  {
    this._socialNotConnectedPopupDescription.text = System.Text.RegularExpressions.Regex.Unescape(this._localization.SocialNotConnectedPopupDescription);
    // Reuses the locked popup's OK text.
    this._socialNotConnectedPopupOkButtonText.text = this._localization.LockedEpisodePopupOkButton;
  }

  public void SetUnavailablePurchasePopupLocalization()
  {
    // Writes fixed English text into the same fields the locked popup uses, instead of values from
    // the asset.
    this._lockedPopupTitle.text = "SORRY!";
    this._lockedPopupDescription.text = "Store purchases are not available yet.";
    this._lockedPopupOkButtonText.text = "OK";
  }

  public Sprite GetPlayButtonWordSprite()
  {
    return this._localization.PlayButtonWord;
  }

  public Sprite GetPlayButtonFreeTagSprite()
  {
    return this._localization.LockedPlayButtonFreeTag;
  }
}
