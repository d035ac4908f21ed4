/*
 * Builds and manages the row of hazard buttons shown during a race. Initialize places the panel
 * vertically from a world-space Y, loads the button_hazard sprite sheet into a parallel array of
 * sprites and names, and creates one button per hazard entry with a nonzero usage. Buttons report
 * taps through OnButtonTap, which records the selection and re-runs Select on each button.
 * OnSpendHazard then uses up one charge of the selected button and clears the selection when it
 * runs out. The count queries read the current counts straight from the button components.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Sample script class <see cref="HazardPanel"/>.
/// </summary>

public class HazardPanel : MonoBehaviour
{
  #region CONSTS
  public const string K_LABEL_TEXT_BOOST    = "BOOST";
  public const string K_LABEL_TEXT_SLOW     = "SLOW";
  public const string K_LABEL_TEXT_KNOCKOUT = "KNOCKOUT";
  public const string K_LABEL_TEXT_GHOST    = "GHOST";
  public const string K_LABEL_TEXT_SWAP     = "SWAP";
  #endregion CONSTS

  #region VARIABLES
  private List<GameObject> _buttons = new List<GameObject>();
  /// <summary>
  /// The selection and its HazardButton component are set and cleared together; both are null when
  /// nothing is selected.
  /// </summary>
  private GameObject       _selectedButton      = null;
  private HazardButton     _selectedButtonScript = null;

  private Sprite[] _buttonSprites;
  /// <summary>
  /// Same order as _buttonSprites, so Array.IndexOf on a name gives the index of that sprite.
  /// </summary>
  private string[] _buttonSpriteNames;
  #endregion VARIABLES

  #region CONSTRUCTORS
  /// <summary>
  /// An empty constructor.
  /// </summary>
  public HazardPanel()
  {
    
  }
  #endregion CONSTRUCTORS

  #region PUBLIC METHODS
  public void Initialize(HazardButtonData[] aButtonsData, float aTopY)
  {
    _selectedButton = null;
    _selectedButtonScript = null;

    // Converts the world Y to a viewport fraction, then to canvas units. Example: a viewport value
    // of 0.4 on a canvas 1920 units tall gives 768, and the panel is placed at 384.
    float topY = Camera.main.WorldToViewportPoint(new Vector3(0, aTopY, 0)).y;
    topY = topY * GameObject.Find("Canvas").GetComponent<RectTransform>().rect.height;

    float panelPositionY = topY / 2.0f;

    this.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.GetComponent<RectTransform>().anchoredPosition.x, panelPositionY);

    // This has to load before AddButton runs, because AddButton looks its sprites up in these
    // arrays.
    this._buttonSprites = Resources.LoadAll<Sprite>("button_hazard");

    this._buttonSpriteNames = new string[this._buttonSprites.Length];
    for (int index = 0; index < this._buttonSpriteNames.Length; index++)
    {
      this._buttonSpriteNames[index] = this._buttonSprites[index].name;
    }

    for (uint index = 0; index < aButtonsData.Length; index++)
    {
      // Entries with zero usage get no button at all.
      if (aButtonsData[index].Usage != 0)
      {
        this.AddButton(aButtonsData[index].Type, aButtonsData[index].Usage);
      }
    }
  }

  public void OnButtonTap(GameObject aTappedButton)
  {
    _selectedButton = aTappedButton;
    _selectedButtonScript = _selectedButton.GetComponent<HazardButton>();

    this.Refresh();
  }

  private void Refresh()
  {
    for (int buttonIndex = 0; buttonIndex < _buttons.Count; buttonIndex++)
    {
      // Buttons are compared by reference; with no selection, every button is deselected.
      if (_buttons[buttonIndex] == _selectedButton)
      {
        _selectedButtonScript.Select(true);
      }
      else
      {
        _buttons[buttonIndex].GetComponent<HazardButton>().Select(false);
      }
    }
  }

  public void OnSpendHazard()
  {
    // A button has to be selected before this is called, since _selectedButtonScript is used
    // directly. When the last charge is spent the selection is cleared, so the Refresh below
    // deselects every button.
    if (_selectedButtonScript.Spend() == 0)
    {
      _selectedButton = null;
      _selectedButtonScript = null;
    }

    this.gameObject.GetComponent<AudioSource>().Play();

    this.Refresh();
  }

  public TrackNodesEnum GetSelectedHazardType()
  {
    if (_selectedButton == null)
    {
      return TrackNodesEnum.none;
    }
    return _selectedButtonScript.GetHazardType();
  }

  public int GetRemainingNumberOfHazards()
  {
    int count = 0;

    for (int index = 0; index < this._buttons.Count; index++)
    {
      // Sums the current count of each button; used-up buttons add zero.
      count += this._buttons[index].GetComponent<HazardButton>().GetCount();
    }

    return count;
  }

  /// <summary>
  /// To return the number of remaining hazard(s) by hazard type
  /// </summary>
  /// <param name="aNodeType">- The hazard type the method will return the count</param>
  /// <returns>Return the based on given hazard type</returns>
  public int GetRemainingNumberOfHazardsByType(TrackNodesEnum aNodeType)
  {
    int count = 0;

    for (int index = 0; index < this._buttons.Count; index++)
    {
      if (this._buttons[index].GetComponent<HazardButton>().GetHazardType() == aNodeType)
      {
        // If more than one button has the same type, their counts are added together.
        count += this._buttons[index].GetComponent<HazardButton>().GetCount();
      }
    }

    return count;
  }

  public void AddButton(TrackNodesEnum aHazardType, int aUsage)
  {
    this._buttons.Add((GameObject)Instantiate(Resources.Load("HazardButton")));
    // Parented with worldPositionStays false, so the prefab keeps its local layout under the
    // panel.
    this._buttons[this._buttons.Count - 1].transform.SetParent(this.gameObject.transform, false);

    List<Sprite> sprites = new List<Sprite>();

    // Every name here must exist in the sheet: Array.IndexOf returns -1 for a missing name, and
    // indexing with -1 throws. For a boost hazard the names read button_hazard_frame_boost,
    // button_hazard_center_boost_selected and so on. The list order is the one
    // HazardButton.RefreshVisual indexes.
    sprites.Add(_buttonSprites[Array.IndexOf<string>(_buttonSpriteNames, "button_hazard_frame_selected")]);
    sprites.Add(_buttonSprites[Array.IndexOf<string>(_buttonSpriteNames, "button_hazard_frame_" + aHazardType.ToString())]);
    sprites.Add(_buttonSprites[Array.IndexOf<string>(_buttonSpriteNames, "button_hazard_frame_disabled")]);
    sprites.Add(_buttonSprites[Array.IndexOf<string>(_buttonSpriteNames, "button_hazard_center_" + aHazardType.ToString() + "_selected")]);
    sprites.Add(_buttonSprites[Array.IndexOf<string>(_buttonSpriteNames, "button_hazard_center_" + aHazardType.ToString())]);
    sprites.Add(_buttonSprites[Array.IndexOf<string>(_buttonSpriteNames, "button_hazard_center_" + aHazardType.ToString() + "_disabled")]);

    this._buttons[this._buttons.Count - 1].GetComponent<HazardButton>().Initialize(aHazardType, aUsage, sprites);

  }

  public Sprite GetHazardCenterSprite(TrackNodesEnum aHazardType)
  {
    // Gives the same normal center sprite that a ready button of this type shows.
    return this._buttonSprites[Array.IndexOf<string>(_buttonSpriteNames, "button_hazard_center_" + aHazardType.ToString())];
  }
  #endregion PUBLIC METHODS
}
