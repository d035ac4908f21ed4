/*
 * Tests of the main menu, each starting a new game, driving it with tap, wait, load, pref and
 * screen commands, then reading sprites, texts, positions and active flags by object path. The
 * worlds run meadow, city, beach, mines, one 1920-wide page each. Their state comes from stars
 * saved per level and from the products in AppStore.PaidByTest.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
  [Fact]
  public void MusicPlaysOnAcrossSceneLoads()
  {
    Play.NewGame();
    Play.Run("load sceneOptions", "load sceneMainMenu", "wait 1");
    Assert.True(Play.Find("MusicPlayer").GetComponent<AudioSource>().isPlaying);
  }

  [Fact]
  public void PlayButtonsShowEachWorldsState()
  {
    Play.NewGame();
    Assert.Equal("playbutton_play", Play.Sprite("meadow/PlayButton"));
    Assert.True(Play.Active("meadow/PlayButton/PlayWord"));
    // On a new game only meadow is playable, and beach is locked yet shows the free tag, unlike
    // city and mines.
    Assert.Equal("playbutton_locked", Play.Sprite("city/PlayButton"));
    Assert.False(Play.Active("city/PlayButton/FreeTag"));
    Assert.Equal("playbutton_locked", Play.Sprite("beach/PlayButton"));
    Assert.True(Play.Active("beach/PlayButton/FreeTag"));
    Assert.Equal("playbutton_locked", Play.Sprite("mines/PlayButton"));
    Assert.False(Play.Active("mines/PlayButton/FreeTag"));

    // With four starred meadow levels, the reloaded menu offers city for purchase instead of
    // showing it locked.
    Play.Star("meadow", 4);
    Play.Run("load sceneMainMenu");
    Assert.Equal("playbutton_buy", Play.Sprite("city/PlayButton"));
    Assert.False(Play.Active("city/PlayButton/PlayWord"));
  }

  [Fact]
  public void NavigationMovesOnePageWithinBoundsAndPlayActsOnTheShownWorld()
  {
    Play.NewGame();
    // Previous on the first page leaves Content at 0, and four Next taps stop at the fourth page:
    // -3 * 1920 = -5760, with mines selected.
    Play.Run("tap PreviousButton");
    Assert.Equal(0, Play.Position("Content").x);
    Play.Run("tap NextButton", "tap NextButton", "tap NextButton", "tap NextButton");
    Assert.Equal(-3 * 1920, Play.Position("Content").x);
    Assert.Equal(WorldsEnum.mines, Main.GetSelectedWorldName());

    // Two Previous taps from mines land on city, so the meadow button acts on city, which is
    // locked, and opens the locked popup.
    Play.Run("tap PreviousButton", "tap PreviousButton", "tap meadow/PlayButton", "wait 0.4");
    Assert.Equal(WorldsEnum.city, Main.GetSelectedWorldName());
    Assert.True(Play.Active("LockedPopup"));
  }

  [Fact]
  public void PlayLoadsAnOpenWorldAndTellsWhyOthersAreClosed()
  {
    Play.NewGame();
    // After 0.2 seconds the menu is still loaded and by 0.4 the levels scene is, so the load comes
    // between the two.
    Play.Run("tap meadow/PlayButton", "wait 0.2");
    Assert.Equal("sceneMainMenu", Engine.SceneName);
    Play.Run("wait 0.2");
    Assert.Equal("sceneLevels", Engine.SceneName);

    // Two Next taps show beach, which stays locked on a new game, so the popup and mask show until
    // OK hides both.
    Play.Run("load sceneMainMenu", "tap NextButton", "tap NextButton", "tap beach/PlayButton", "wait 0.4");
    Assert.True(Play.Active("BackgroundMask"));
    Assert.Equal("LOCKED", Play.Text("LockedPopup/Title"));
    Assert.Equal("OK", Play.Text("LockedPopup/OkButton/Text"));
    Play.Run("tap LockedPopup/OkButton", "wait 0.4");
    Assert.False(Play.Active("LockedPopup"));
    Assert.False(Play.Active("BackgroundMask"));

    Play.Star("meadow", 4);
    Play.Run("load sceneMainMenu", "tap PreviousButton", "tap city/PlayButton", "wait 0.4");
    Assert.True(Play.Active("LockedPopup"));
    Assert.Equal("Store purchases are not available yet.", Play.Text("LockedPopup/Description"));
  }

  [Fact]
  public void OptionsAndTutorialsButtonsLoadTheirScenesAfterTheClick()
  {
    Play.NewGame();
    Play.Run("tap Button_Options", "wait 0.2");
    Assert.Equal("sceneMainMenu", Engine.SceneName);
    Play.Run("wait 0.2");
    Assert.Equal("sceneOptions", Engine.SceneName);
    Play.Run("load sceneMainMenu", "tap Button_Tutorials", "wait 0.4");
    Assert.Equal("sceneTutorials", Engine.SceneName);
  }

  [Fact]
  public void AchievementsOpenOnlyWhenSignedIn()
  {
    Play.NewGame();
    Play.Run("tap Button_Achievements", "wait 0.4");
    Assert.True(Play.Active("SocialPopup"));
    Assert.True(Play.Active("BackgroundMask"));
    Assert.StartsWith("You are not signed in.\n", Play.Text("SocialPopup/Description"));
    Play.Run("tap SocialPopup/OkButton", "wait 0.4");
    Assert.False(Play.Active("SocialPopup"));
    Assert.False(Play.Active("BackgroundMask"));

    // With the static sign-in flag set, the same tap logs that achievements opened, and no popup
    // shows.
    GameData.SocialAuthenticationSuccess = true;
    Assert.Contains("The achievements screen opened.", Play.Logged("tap Button_Achievements", "wait 0.4"));
    Assert.False(Play.Active("SocialPopup"));
  }

  [Fact]
  public void EpisodeTitlesPlayWordAndFreeTagFollowTheLanguage()
  {
    Play.NewGame();
    Assert.Equal("episode_city_english", Play.Sprite("city/Title"));
    Play.Run("pref Language 1", "load sceneMainMenu");
    Assert.Equal("episode_city_french", Play.Sprite("city/Title"));
    Assert.Equal("play_word_french", Play.Sprite("meadow/PlayButton/PlayWord"));
    Assert.Equal("free_tag_french", Play.Sprite("beach/PlayButton/FreeTag"));
  }

  [Fact]
  public void AnIPhoneXScreenMovesTheNavigationInward()
  {
    Play.NewGame();
    // On this screen Next and Previous sit 750 from the centre, and the three buttons step 140
    // apart.
    Play.Run("screen 2436 1125", "load sceneMainMenu");
    Assert.Equal(750, Play.Position("NextButton").x);
    Assert.Equal(-750, Play.Position("PreviousButton").x);
    Assert.Equal(-230, Play.Position("Button_Options").x);
    Assert.Equal(-370, Play.Position("Button_Tutorials").x);
    Assert.Equal(-510, Play.Position("Button_Achievements").x);
  }

  [Fact]
  public void EpisodeAvailabilityRule()
  {
    Play.NewGame();
    GameData gameData = Play.Find("GameData").GetComponent<GameData>();
    Assert.Equal(EpisodeAvailabilityEnum.unlocked, gameData.GetEpisodeAvailability(WorldsEnum.meadow));
    Assert.Equal(EpisodeAvailabilityEnum.locked, gameData.GetEpisodeAvailability(WorldsEnum.city));

    // Three starred levels in each of meadow and city keep city locked while beach is unlocked.
    Play.Star("meadow", 3);
    Play.Star("city", 3);
    Play.Run("load sceneMainMenu");
    gameData = Play.Find("GameData").GetComponent<GameData>();
    Assert.Equal(EpisodeAvailabilityEnum.locked, gameData.GetEpisodeAvailability(WorldsEnum.city));
    Assert.Equal(EpisodeAvailabilityEnum.unlocked, gameData.GetEpisodeAvailability(WorldsEnum.beach));

    Play.Star("meadow", 4);
    Play.Run("load sceneMainMenu");
    gameData = Play.Find("GameData").GetComponent<GameData>();
    Assert.Equal(EpisodeAvailabilityEnum.purchase, gameData.GetEpisodeAvailability(WorldsEnum.city));
    // The paid episode 2 product unlocks city with no reload, on the next query.
    AppStore.PaidByTest.Add(Purchaser.K_PRODUCT_EPISODE_2);
    Assert.Equal(EpisodeAvailabilityEnum.unlocked, gameData.GetEpisodeAvailability(WorldsEnum.city));
  }
}
