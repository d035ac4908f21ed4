/*
 * Loads the game scene in the background while this screen shows. Activation is held until loading
 * reaches 0.9 and at least minTimeBeforeSceneActivation seconds of unscaled time have passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Sample script class <see cref="LoadingDots"/>.
/// </summary>

public class LoadingDots : MonoBehaviour
{
  [SerializeField]
  private float minTimeBeforeSceneActivation = 1;

  private void Start()
  {
    StartCoroutine(LoadAsyncWithMinimumTime());
  }

  private IEnumerator LoadAsyncWithMinimumTime()
  {
    var async = SceneManager.LoadSceneAsync("sceneGame");

    async.allowSceneActivation = false;

    float timeSpent = 0;
    // While activation is held, Unity stops progress at 0.9, so the check uses that value instead
    // of 1.
    while(async.progress < 0.9f || timeSpent < minTimeBeforeSceneActivation)
    {
      timeSpent += Time.unscaledDeltaTime;
      yield return null;
    }
    
    async.allowSceneActivation = true;
  }
}
