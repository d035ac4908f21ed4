using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
  /// <summary>
  /// The race of the first meadow level, reached from the main menu: a boost for 2 and a slow for 1.
  /// </summary>
  private static HazardPanel Race()
  {
    Play.NewGame();
    // The 0.4-second wait outlasts the 0.3-second click. The 1.5-second wait covers the loading
    // scene's minimum.
    Play.Run("tap meadow/PlayButton", "wait 0.4", "tap LevelSelector/0", "wait 1.5");
    return Play.Find("HazardPanel").GetComponent<HazardPanel>();
  }

  private static string[] Stars(string aButton)
  {
    List<string> sprites = new List<string>();
    foreach (Transform child in Play.Find(aButton + "/StarCounter").transform)
    {
      // Children without an Image, such as the Potential containers built with the scene, are not
      // counted.
      if (child.GetComponent<Image>() != null)
      {
        sprites.Add(child.GetComponent<Image>().sprite.name);
      }
    }
    return sprites.ToArray();
  }

  private static bool Locked(string aButton)
  {
    // A locked level shows as a disabled Button, and the tap command ignores a disabled Button.
    return Play.Find(aButton).GetComponent<Button>().enabled == false;
  }

  [Fact]
  public void LevelButtonsShowNumbersStarsMarkersAndLocks()
  {
    Play.NewGame();
    // The pref is set before the levels scene loads, so the level buttons read it.
    Play.Run("pref Stars_meadow_1 2", "tap meadow/PlayButton", "wait 0.4");
    Assert.Equal("1", Play.Text("LevelSelector/0/Number"));
    Assert.Equal(new[] { "buttonstars_3", "buttonstars_3", "buttonstars_4" }, Stars("LevelSelector/0"));
    Assert.True(Play.Active("LevelSelector/0/TutorialMarker"));
    Assert.False(Play.Active("LevelSelector/1/TutorialMarker"));
    Assert.Equal("levelbutton_meadow", Play.Sprite("LevelSelector/1"));
    Assert.Equal("levelbutton_locked", Play.Sprite("LevelSelector/2"));
    Assert.False(Play.Find("LevelSelector/2/Number").GetComponent<Text>().enabled);

    // A locked level stays on this scene. An open one loads only after its click: it is still here
    // at 0.2 seconds and gone at 0.4.
    Play.Run("tap LevelSelector/2", "wait 0.4");
    Assert.Equal("sceneLevels", Engine.SceneName);
    Play.Run("tap LevelSelector/1", "wait 0.2");
    Assert.Equal("sceneLevels", Engine.SceneName);
    Play.Run("wait 0.2");
    Assert.Equal("sceneLoading", Engine.SceneName);

    // A 2436x1125 screen gives a match of 0.58 and moves BackButton from -860 to -750.
    Play.Run("screen 2436 1125", "load sceneLevels");
    Assert.Equal(0.58f, Play.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
    Assert.Equal(-750, Play.Position("BackButton").x);
  }

  [Fact]
  public void LoadingOpensTheRaceOnlyAfterTheMinimumTime()
  {
    Play.NewGame();
    Play.Run("tap meadow/PlayButton", "wait 0.4", "tap LevelSelector/0", "wait 0.4");
    Assert.Equal("sceneLoading", Engine.SceneName);
    // At 1.2 seconds after the tap, loading is still shown. At 1.5 seconds, the race has opened.
    Play.Run("wait 0.8");
    Assert.Equal("sceneLoading", Engine.SceneName);
    Play.Run("wait 0.3");
    Assert.Equal("sceneGame", Engine.SceneName);
  }

  [Fact]
  public void HazardPanelHoldsTheLevelsHazardsAndSelectsTheTappedOne()
  {
    HazardPanel panel = Race();
    Assert.Equal(2, panel.transform.childCount);
    Assert.Equal(TrackNodesEnum.slow, Play.Find("HazardPanel/1").GetComponent<HazardButton>().GetHazardType());
    Assert.Equal("1", Play.Text("HazardPanel/1/Counter"));
    // The third argument is the number of decimal places compared.
    Assert.Equal(135, Play.Position("HazardPanel").y, 3);

    Play.Run("tap HazardPanel/1");
    Assert.True(Play.Find("HazardPanel/1").GetComponent<AudioSource>().isPlaying);
    Assert.Equal("button_hazard_frame_selected", Play.Sprite("HazardPanel/1"));
    Assert.Equal("button_hazard_frame_boost", Play.Sprite("HazardPanel/0"));
    // Tapping the button that is already selected does not play the click again.
    Play.Run("wait 0.4", "tap HazardPanel/1");
    Assert.False(Play.Find("HazardPanel/1").GetComponent<AudioSource>().isPlaying);

    Play.Run("tap HazardPanel/0");
    Assert.Equal(TrackNodesEnum.boost, panel.GetSelectedHazardType());
    Assert.Equal("button_hazard_frame_slow", Play.Sprite("HazardPanel/1"));
  }

  [Fact]
  public void DraggedHazardsLandAboveTheTrackTopAndSpendOne()
  {
    HazardPanel panel = Race();
    // The drag runs in screen pixels, from y=100 up to y=700.
    Play.Run("drag HazardPanel/1 960 100 960 700");
    Assert.True(Play.Find("World/Hazard_slow").transform.position.y > -2.5f);
    Assert.Equal(0, panel.GetRemainingNumberOfHazardsByType(TrackNodesEnum.slow));
    Assert.Equal("button_hazard_frame_disabled", Play.Sprite("HazardPanel/1"));
    Assert.Equal(TrackNodesEnum.none, panel.GetSelectedHazardType());

    // Slow has none left, so its drag adds nothing. A boost dropped at y=200 is not placed and is
    // not spent.
    Play.Run("drag HazardPanel/1 960 100 960 700", "drag HazardPanel/0 960 100 960 200");
    Assert.Equal(1, Play.Find("World").transform.childCount);
    Assert.Equal(2, panel.GetRemainingNumberOfHazardsByType(TrackNodesEnum.boost));
  }

  [Fact]
  public void LevelsLockAfterTheFirstWithoutStarsUnlessTheCheatIsOn()
  {
    Play.NewGame();
    Play.Star("meadow", 2);
    Play.Run("load sceneLevels");
    Assert.False(Locked("LevelSelector/2"));
    Assert.True(Locked("LevelSelector/3"));

    // The cheat is set between the load and the frame, so it is already on when the scripts first
    // run.
    SceneManager.LoadScene("sceneLevels");
    Play.Find("GameData").GetComponent<GameData>().GameCheatActive = true;
    Engine.Frame();
    Assert.False(Locked("LevelSelector/3"));
  }

  [Fact]
  public void StarSpritesFollowRatingStyleAndWorld()
  {
    Play.NewGame();
    Play.Run("load sceneLevels");
    Assert.Equal(new[] { "buttonstars_0", "buttonstars_0" }, Stars("LevelSelector/2"));
    Assert.Equal(new[] { "buttonstars_1" }, Stars("LevelSelector/3"));

    Play.Find("Scripts").GetComponent<Main>().ChangeSelectedWorld(WorldsEnum.city);
    Play.Star("city", 2);
    Play.Run("load sceneLevels");
    Assert.Equal(new[] { "buttonstars_3", "buttonstars_5", "buttonstars_5" }, Stars("LevelSelector/0"));
    Assert.Equal(new[] { "buttonstars_2", "buttonstars_2" }, Stars("LevelSelector/2"));
  }

  [Fact]
  public void HazardButtonSpendAndEnableRules()
  {
    HazardPanel panel = Race();
    HazardButton slow = Play.Find("HazardPanel/1").GetComponent<HazardButton>();
    // The first Spend takes the single slow hazard. Spending again stays at 0 rather than going
    // below it.
    Assert.Equal(0, slow.Spend());
    Assert.Equal(0, slow.Spend());
    // Enabling a button with none left still shows the disabled frame.
    slow.SetEnable(true);
    Assert.Equal("button_hazard_frame_disabled", Play.Sprite("HazardPanel/1"));

    // A disabled hazard button ignores taps and leaves nothing selected.
    Play.Find("HazardPanel/0").GetComponent<HazardButton>().SetEnable(false);
    Play.Run("tap HazardPanel/0");
    Assert.Equal(TrackNodesEnum.none, panel.GetSelectedHazardType());
    Play.Find("HazardPanel/0").GetComponent<HazardButton>().SetEnable(true);
    Play.Run("tap HazardPanel/0");
    Assert.Equal(TrackNodesEnum.boost, panel.GetSelectedHazardType());
  }
}
