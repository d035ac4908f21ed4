/*
 * Tests of the options screen, each reached through Options, checking that sound, music and
 * language choices outlast scene reloads and that the restore, reset and unlock buttons show their
 * popups or effects.
 */
using UnityEngine;
using Xunit;

public class OptionsTests
{
  /// <summary>
  /// The options screen, reached from the main menu's options button.
  /// </summary>
  private static void Options()
  {
    Play.NewGame();
    // The 0.4-second wait covers the delay between the tap and the options scene loading.
    Play.Run("tap Button_Options", "wait 0.4");
  }

  [Fact]
  public void SoundTurnsOffOnceTheClickHasPlayedAndOnAtOnce()
  {
    Options();
    Assert.Equal("SOUND ON", Play.Text("SoundButton/Text"));
    // Turning sound off keeps the volume at 1 until the click has played, and 0.4 seconds later it
    // is 0, while turning it on is immediate.
    Play.Run("tap SoundButton");
    Assert.Equal(1.0f, AudioListener.volume);
    Play.Run("wait 0.4");
    Assert.Equal(0.0f, AudioListener.volume);

    // Reloading both scenes shows that the off state is kept.
    Play.Run("load sceneMainMenu", "load sceneOptions");
    Assert.Equal("SOUND OFF", Play.Text("SoundButton/Text"));
    Play.Run("tap SoundButton");
    Assert.Equal(1.0f, AudioListener.volume);
    Assert.Equal("SOUND ON", Play.Text("SoundButton/Text"));
  }

  [Fact]
  public void MusicOffMutesTheMusicPlayer()
  {
    Options();
    Play.Run("tap MusicButton", "wait 0.4", "load sceneMainMenu", "load sceneOptions");
    Assert.True(Play.Find("MusicPlayer").GetComponent<AudioSource>().mute);
    Assert.Equal("MUSIC OFF", Play.Text("MusicButton/Text"));
    Play.Run("tap MusicButton", "wait 0.4");
    Assert.False(Play.Find("MusicPlayer").GetComponent<AudioSource>().mute);
  }

  [Fact]
  public void LanguageButtonStepsThroughTheShippedLanguages()
  {
    Options();
    // One tap switches every label to French, and a second returns to English.
    Play.Run("tap LanguageButton");
    Assert.Equal("FRANÇAIS", Play.Text("LanguageButton/Text"));
    Assert.Equal("SON OUI", Play.Text("SoundButton/Text"));
    Play.Run("load sceneMainMenu");
    Assert.Equal("episode_meadow_french", Play.Sprite("meadow/Title"));
    Play.Run("load sceneOptions", "tap LanguageButton");
    Assert.Equal("ENGLISH", Play.Text("LanguageButton/Text"));
  }

  [Fact]
  public void RestoreTellsTheStoresAnswer()
  {
    Options();
    // With nothing paid the restore fails, and once the episode 4 product is paid it succeeds.
    Play.Run("tap RestoreButton", "wait 0.4");
    Assert.True(Play.Active("BackgroundMask"));
    Assert.Equal("Your purchases could not be restored.", Play.Text("RestorePopup/Description"));
    Play.Run("tap RestorePopup/OkButton", "wait 0.4");
    Assert.False(Play.Active("RestorePopup"));
    Assert.False(Play.Active("BackgroundMask"));

    AppStore.PaidByTest.Add(Purchaser.K_PRODUCT_EPISODE_4);
    Play.Run("tap RestoreButton", "wait 0.4");
    Assert.Equal("Your purchases have been restored.", Play.Text("RestorePopup/Description"));
  }

  [Fact]
  public void ResetClearsTheStarsOnOkAndKeepsThemOnCancel()
  {
    Options();
    // The saved three stars survive Cancel, and OK sets both the pref and the first level's rating
    // to 0.
    Play.Run("pref Stars_meadow_1 3", "tap ResetButton", "wait 0.4");
    Assert.True(Play.Active("ResetPopup"));
    Assert.True(Play.Active("ScreenMask"));
    Play.Run("tap ResetPopup/CancelButton", "wait 0.4");
    Assert.False(Play.Active("ResetPopup"));
    Assert.Equal(3, PlayerPrefs.GetInt("Stars_meadow_1"));

    Play.Run("tap ResetButton", "wait 0.4", "tap ResetPopup/OkButton", "wait 0.4");
    Assert.False(Play.Active("ResetPopup"));
    Assert.False(Play.Active("ScreenMask"));
    Assert.Equal(0, PlayerPrefs.GetInt("Stars_meadow_1"));
    Assert.Equal(0, Play.Find("GameData").GetComponent<GameData>().GameLevels[0].GetStarRating());
  }

  [Fact]
  public void UnlockShowsTheGolemAndLeavesTheCheatOff()
  {
    Options();
    // The log shows that no object receives OnUnlockButton, and the cheat stays off.
    string log = Play.Logged("tap UnlockButton", "wait 0.4");
    Assert.Contains("SendMessage OnUnlockButton has no receiver!", log);
    Assert.True(Play.Active("Golem"));
    Assert.Equal("UnlockTapped", Play.Find("Golem").GetComponent<Animator>().LastTrigger);
    Assert.False(Play.Active("UnlockButton"));
    Assert.False(Play.Find("GameData").GetComponent<GameData>().IsGameCheatActive());
  }
}
