/*
 * Tests of the tutorial steps and of PlayerIdleTimer, whose OnPlayerIdle message IdleReceiver
 * counts.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Counts the OnPlayerIdle messages sent to its game object.
/// </summary>
public class IdleReceiver : MonoBehaviour
{
  public int Calls = 0;

  private void OnPlayerIdle()
  {
    Calls++;
  }
}

public class TutorialTests
{
  [Fact]
  public void NextButtonStepsThroughTheTutorialThenOpensTheMainMenu()
  {
    Play.NewGame();
    Play.Run("tap Button_Tutorials", "wait 0.4", "tap NextButton");
    Assert.False(Play.Active("Step1"));
    Assert.True(Play.Active("Step2"));
    Play.Run("tap NextButton");
    Assert.False(Play.Active("Step2"));
    Assert.True(Play.Active("Step3"));
    Play.Run("tap NextButton");
    Assert.Equal("sceneMainMenu", Engine.SceneName);
  }

  [Fact]
  public void IdleTimerFiresOnceAfterItsDurationHeldByPauseAndRestartedByReset()
  {
    Play.NewGame();
    GameObject player = new GameObject("Player");
    IdleReceiver receiver = player.AddComponent<IdleReceiver>();
    PlayerIdleTimer timer = player.AddComponent<PlayerIdleTimer>();
    timer.SetAndStart(1.0f);

    Play.Run("wait 0.5");
    timer.Pause(true);
    Play.Run("wait 2");
    timer.Pause(false);
    Play.Run("wait 0.3");
    // Time counted so far is 0.5 + 0.3 = 0.8, with the 2 paused seconds skipped, and Reset starts
    // again from 0, so 0.9 more does not fire.
    timer.Reset();
    Play.Run("wait 0.9");
    Assert.Equal(0, receiver.Calls);

    Play.Run("wait 0.2", "wait 2");
    // At 1.1 seconds it fires once, no second call follows, and the timer removes itself.
    Assert.Equal(1, receiver.Calls);
    Assert.Null(player.GetComponent<PlayerIdleTimer>());
  }
}
