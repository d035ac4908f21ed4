/*
 * One button on the level selection screen. Awake caches the audio source, the tap sound's length
 * and three named children. Initialize then fills them from a Level, shows a locked or unlocked
 * look and turns the Button component off for locked levels. A tap on an unlocked button plays the
 * sound and starts a coroutine that, once the clip has run, sends OnButtonTap with the level to
 * the parent object. Only one such coroutine runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Sample script class <see cref="LevelButton"/>.
/// </summary>

public class LevelButton : MonoBehaviour
{
  public const float K_DISABLED_TRANSPARENCY_LEVEL = 0.3f;

  private Level _level;
  private bool  _locked;

  private GameObject _numberTextObject;
  private GameObject _starCounterObject;
  private GameObject _tutorialMarkerObject;

  private Sprite     _unlockedSprite;
  private Sprite     _lockedSprite;

  /// <summary>
  /// Non-null while a delayed tap is pending; further taps are ignored until it ends.
  /// </summary>
  private Coroutine  _coroutine;

  private AudioSource _audioSource;
  float _clipLengthSec;

  /// <summary>
  /// An empty constructor.
  /// </summary>
  public LevelButton()
  {
  }

  protected void Awake()
  {
    _audioSource  = this.GetComponent<AudioSource>();
    // Requires an AudioSource with a clip on the same object.
    _clipLengthSec = _audioSource.clip.length;
    foreach (Transform child in this.gameObject.transform)
    {
      if (child.name == "Number")
      {
        _numberTextObject = child.gameObject;
      }
      if (child.name == "StarCounter")
      {
        _starCounterObject = child.gameObject;
      }
      if (child.name == "TutorialMarker")
      {
        _tutorialMarkerObject = child.gameObject;
      }
    }
  }

  public void Initialize(string aNumber, bool aLocked, Level aLevel, Sprite aUnlockedSprite, Sprite aLockedSprite)
  {
   _locked = aLocked;
   _level  = aLevel;
   _unlockedSprite = aUnlockedSprite;
   _lockedSprite = aLockedSprite;

    _numberTextObject.GetComponent<Text>().text = aNumber;

    _starCounterObject.GetComponent<LevelButtonStarCounter>().SetStars(_level.GetStarPotential(), _level.GetStarRating(), _level.GetWorld(), _locked, _level.GetStyle());

    // The marker is otherwise left as it is; this branch only hides it.
    if (_level.GetTutorial() == TutorialsEnum.none)
    {
      _tutorialMarkerObject.SetActive(false);
    }

    if (_locked == true)
    {
      this.GetComponent<Image>().sprite = _lockedSprite;
      _numberTextObject.GetComponent<Text>().enabled = false;

      // Locked buttons keep the marker visible but tinted, with a separate tint for the turbo
      // style.
      if (_level.GetStyle() == LevelStylesEnum.turbo)
      {
        _tutorialMarkerObject.GetComponent<Image>().color = new Color(0.625f, 0.59375f, 0.56640625f, 1.0f);
      }
      else
      {
        _tutorialMarkerObject.GetComponent<Image>().color = new Color(0.7578125f, 0.71875f, 0.68359375f, 1.0f);
      }

      // With the Button component off, a locked level receives no clicks; OnTap also checks
      // _locked.
      this.GetComponent<Button>().enabled = false;
    }
    else
    {
      this.GetComponent<Image>().sprite = _unlockedSprite;
      _numberTextObject.GetComponent<Text>().enabled = true;

      if (_level.GetStyle() == LevelStylesEnum.turbo)
      {
        _numberTextObject.GetComponent<Text>().color = new Color(0.23046875f, 0.21875f, 0.20703125f, 1.0f);
        _tutorialMarkerObject.GetComponent<Image>().color = new Color(0.23046875f, 0.21875f, 0.20703125f, 1.0f);
      }
      else
      {
        _numberTextObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        _tutorialMarkerObject.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
      }
      this.GetComponent<Button>().enabled = true;
    }
  }

  public void OnTap()
  {
    if ((_locked == false) && (this._coroutine == null))
    {
      _audioSource.Play();
      // Started by name, which StartCoroutine(string) allows for a private method on this
      // component.
      this._coroutine = StartCoroutine("WaitForEndOfSoundAndSendTapMessage");
    }
  }

  private IEnumerator WaitForEndOfSoundAndSendTapMessage()
  {
    //Wait end of sound
    float elapsed = 0f;
    // Adds scaled frame time until the clip length is reached; a 0.5 second clip at 60 frames per
    // second takes about 30 frames. Yielding a plain value waits one frame.
    while (elapsed < _clipLengthSec)
    {
      elapsed += Time.deltaTime;
      yield return false;
    }

    GameObject levelSelectorGameObject = gameObject.transform.parent.gameObject;
    // The parent must handle OnButtonTap(Level); LevelSelector does and forwards the level onward.
    levelSelectorGameObject.SendMessage("OnButtonTap", _level);

    // Cleared last, so another tap is accepted only after the message has gone out.
    this._coroutine = null;
  }

  public Level GetLevel()
  {
    return _level;
  }
}
