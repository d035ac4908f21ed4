/*
 * Sets up the level selection screen for the chosen world. Awake finds GameData, and Start passes
 * its level list and the world picked in Main to Initialize. Initialize may move the button
 * container down when the world has more than 24 levels and the container runs into the back
 * button, then fills the existing child LevelButtons. Buttons report taps here, and OnButtonTap
 * forwards the chosen level to the Scripts object.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Sample script class <see cref="LevelSelector"/>.
/// </summary>

public class LevelSelector : MonoBehaviour
{
  /// <summary>
  /// Indexed by CreateButtons: 0 is locked, 1 is turbo locked, 2 is turbo unlocked, and the world
  /// value plus 3 is a normal unlocked button.
  /// </summary>
  public Sprite[] LevelButtonSprites;
  private GameObject gameDataGO;
  private GameData gameDataReference;

  private Level[]    _levels;
  private Sprite[]   _buttonSprites;
  private string[]   _buttonSpriteNames;

  /// <summary>
  /// An empty constructor.
  /// </summary>
  public LevelSelector()
  {
  }

  private void Awake()
  {
	  // Gets GameData reference from GameData GameObject
	  this.gameDataGO = GameObject.Find("GameData");
	  this.gameDataReference = this.gameDataGO.GetComponent<GameData>();
  }

  private void Start () {
    // Initializing the selected world
    this.Initialize(this.gameDataReference.GameLevels, Main.GetSelectedWorldName());
  }


  public void Initialize(Level[] aLevels, WorldsEnum aWorldName)
  {
    _levels = aLevels;

    int worldLevelCount = 0;

    for (int levelsListIndex = 0; levelsListIndex < aLevels.Length; levelsListIndex++)
    {
      if (aLevels[levelsListIndex].GetWorld() == aWorldName)
      {
        worldLevelCount++;
      }
    }

    if (worldLevelCount > 24)
    {
      Canvas canvas = UnityEngine.Object.FindObjectOfType<Canvas>();
      GameObject backButton = GameObject.Find("BackButton");

      // leftmost point of level buttons container (highest level) - back button rightmost point
      float distance = (this.gameObject.transform.position.x - (this.GetComponent<RectTransform>().rect.width / 2.0f) * canvas.scaleFactor) - (backButton.transform.position.x + (backButton.GetComponent<RectTransform>().rect.width / 2.0f) * canvas.scaleFactor);
      // A negative gap between the container's left edge and the back button's right edge, both
      // scaled to screen units by the canvas scale factor, means the two overlap.
      if (distance < 0)
      {
        float topY = 604.0f;
        topY = Camera.main.WorldToViewportPoint(new Vector3(0, topY, 0)).y;

        float panelPositionY = topY / 2.0f;
        // Half the viewport fraction is converted to canvas units measured from the canvas center.
        // Example: a viewport value of 0.6 gives 0.3, and on a canvas 1000 units tall the panel
        // goes to -500 + 300 = -200.
        panelPositionY = (-(canvas.GetComponent<RectTransform>().rect.height / 2.0f) + (panelPositionY * canvas.GetComponent<RectTransform>().rect.height));

        this.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.GetComponent<RectTransform>().anchoredPosition.x, panelPositionY);
      }
      
    }

    this.CreateButtons(aWorldName);

    // On the device type that Main detects, the scaler leans more on width and the back button is
    // shifted by the shared menu offset.
    if(Main.IsDeviceiPhoneX(false))
    {
      GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight = 0.58f;

      GameObject backButton = GameObject.Find("BackButton");
      backButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(backButton.GetComponent<RectTransform>().anchoredPosition.x + MainMenuManager.K_IPHONEX_NAVBUTTON_SHIFT_X, backButton.GetComponent<RectTransform>().anchoredPosition.y);
    }
  }

  public void OnButtonTap(Level aLevel)
  {
    GameObject scriptsGO = GameObject.Find("Scripts");
    scriptsGO.SendMessage("OnLevelSelected", aLevel);
  }

  private void CreateButtons(WorldsEnum aWorldName)
  {
    bool cheatActive = this.gameDataReference.IsGameCheatActive();

    // Is next level locked
    bool lockNext = false;
    // Give the number the real number of level for the current world instead of the index of level in the GameData generic list
    int buttonNumber = 1;

    for (int levelIndex = 0; levelIndex < _levels.Length; levelIndex++)
    {
      if (_levels[levelIndex].GetWorld() == aWorldName)
      {
        // Button n of the world uses child n-1, so the container needs at least as many
        // LevelButton children as the world has levels.
        LevelButton levelButton = this.gameObject.transform.GetChild(buttonNumber - 1).GetComponent<LevelButton>();

        int spriteUnlockedIndex = (int)aWorldName + 3;
        int spriteLockedIndex = 0;

        if (_levels[levelIndex].GetStyle() == LevelStylesEnum.turbo)
        {
          spriteUnlockedIndex = 2;
          spriteLockedIndex = 1;
        }

        levelButton.Initialize(buttonNumber.ToString(), lockNext, _levels[levelIndex], LevelButtonSprites[spriteUnlockedIndex], LevelButtonSprites[spriteLockedIndex]);
        buttonNumber++;

        // If rating == 0 then the level has not been beat. So next levels are locked
        if (cheatActive == false && levelButton.GetLevel().GetStarRating() == 0)
        {
          // Set only after the current button is initialized, so the first unbeaten level stays
          // open and only the levels after it lock. Example: ratings 3, 1, 0, 2 leave buttons 1 to
          // 3 open and lock button 4. With the cheat active, nothing locks.
          lockNext = true;
        }
      }
    }
  }
}
