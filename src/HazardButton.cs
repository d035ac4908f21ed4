/*
 * A single hazard button in the in-game hazard panel: it holds a hazard type and a remaining use
 * count, and shows a selected, ready or used-up look built from six sprites handed in by
 * HazardPanel.AddButton. A tap is forwarded to the object named HazardPanel, which calls Select on
 * each of its buttons. The panel later calls Spend to use up a charge. Drag events pass straight
 * to the World component found in Awake. Initialize has to run before Select, Spend or SetEnable,
 * since RefreshVisual relies on the child objects and sprites it stores.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Sample script class <see cref="HazardButton"/>.
/// </summary>

public class HazardButton : MonoBehaviour
{
  /// <summary>
  /// Hazard kind this button hands out; it stays none until Initialize sets it.
  /// </summary>
  private TrackNodesEnum _type       = TrackNodesEnum.none;
  /// <summary>
  /// Uses left; it never goes below zero, and at zero the button shows its used-up look.
  /// </summary>
  private int            _count      = 0;
  private bool           _selected   = false;
  /// <summary>
  /// Set by SetEnable(false), and forced to true by RefreshVisual whenever the count is zero, so a
  /// spent button stays disabled even after SetEnable(true).
  /// </summary>
  private bool           _disabled   = false;

  private GameObject     _centerObject    = null;
  private GameObject     _countTextObject = null;
  /// <summary>
  /// Six sprites in the order built by HazardPanel.AddButton: frame selected, frame normal, frame
  /// disabled, then center selected, center normal, center disabled.
  /// </summary>
  private List<Sprite>   _sprites         = null;

  private AudioSource    _audioSource     = null;
  private World          _world           = null;

  /// <summary>
  /// An empty constructor.
  /// </summary>
  public HazardButton()
  {
  }

  protected void Awake()
  {
    _audioSource = this.gameObject.GetComponent<AudioSource>();
    // Needs a scene object named World with a World component, which the drag callbacks use.
    _world       = GameObject.Find("World").GetComponent<World>();
  }

  public void Initialize(TrackNodesEnum aType, int aCount, List<Sprite> aSprites)
  {
    _type       = aType;
    _count      = aCount;
    _sprites    = aSprites;
    _selected   = false;
    _disabled   = false;

    // Children are matched by name, and the Label child is hidden on every button.
    foreach (Transform child in this.gameObject.transform)
    {
      if (child.name == "Center")
      {
        _centerObject = child.gameObject;
      }
      if (child.name == "Counter")
      {
        _countTextObject = child.gameObject;
      }
      if (child.name == "Label")
      {
        child.gameObject.SetActive(false);
      }
    }
    
    this.RefreshVisual();
  }

  public void OnTap()
  {
    if (_count > 0 && _disabled == false)
    {
      // The sound plays on the first tap of an unselected button, not when it is tapped again
      // while selected.
      if (_selected == false)
      {
        _audioSource.Play();
      }
      
      GameObject hazardPanelGameObject = GameObject.Find("HazardPanel");
      // The panel's OnButtonTap stores this object as its selection and calls Select on each of
      // its buttons, so the selection change comes back here through Select.
      hazardPanelGameObject.SendMessage("OnButtonTap", this.gameObject);
    }
  }

  public void OnBeginDrag()
  {
    // A drag selects the button first, so a hazard is chosen by the time the world is told the
    // drag has begun.
    this.OnTap();
    _world.OnHazardBeginDrag();
  }

  public void OnDrag()
  {
    _world.OnHazardDrag();
  }

  public void OnEndDrag()
  {
    _world.OnHazardEndDrag();
  }

  public void Select(bool aSelect)
  {
    _selected = aSelect;
    RefreshVisual();
  }

  public int Spend()
  {
    if (_count > 0)
    {
      // The guard keeps the count at zero. With a count of 1 this returns 0, and the panel then
      // drops its selection.
      _count--;
    }
    RefreshVisual();

    return _count;
  }

  public void SetEnable(bool aIsEnabled)
  {
    _disabled = !aIsEnabled;
    RefreshVisual();
  }

  public TrackNodesEnum GetHazardType()
  {
    return _type;
  }

  public int GetCount()
  {
    return _count;
  }

  private void RefreshVisual()
  {
    Color counterColor = _countTextObject.GetComponent<Text>().color;

    // Example: count 2, enabled and selected uses sprites 3 and 0 with a white counter; count 0
    // takes the else branch whatever the flags say.
    if (_count > 0 && _disabled == false)
    {
      if (_selected == true)
      {
        _centerObject.GetComponent<Image>().sprite = _sprites[3];
        this.gameObject.GetComponent<Image>().sprite = _sprites[0];
        _countTextObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
      }
      else
      {
        _centerObject.GetComponent<Image>().sprite = _sprites[4];
        this.gameObject.GetComponent<Image>().sprite = _sprites[1];
        _countTextObject.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
      }
    }
    else
    {
      _selected = false;
      _disabled = true;
      _centerObject.GetComponent<Image>().sprite = _sprites[5];
      this.gameObject.GetComponent<Image>().sprite = _sprites[2];
      // Keeps the counter's color but makes it fully transparent, so the zero count is not seen.
      _countTextObject.GetComponent<Text>().color = new Color(counterColor.r, counterColor.g, counterColor.b, 0.0f);
    }
    
    _countTextObject.GetComponent<Text>().text = _count.ToString();
  }

  private Color GetHazardColor(TrackNodesEnum aType)
  {
    Color color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
    switch (aType)
    {
      case TrackNodesEnum.boost:
        color = new Color(0.271f, 0.714f, 0.286f, 1.0f);
        break;
      case TrackNodesEnum.slow:
        color = new Color(0.973f, 0.596f, 0.114f, 1.0f);
        break;
      case TrackNodesEnum.knockout:
        color = new Color(0.937f, 0.235f, 0.141f, 1.0f);
        break;
      case TrackNodesEnum.swap:
        color = new Color(0.251f, 0.412f, 0.698f, 1.0f);
        break;
      case TrackNodesEnum.ghost:
        color = new Color(0.659f, 0.227f, 0.439f, 1.0f);
        break;
    }

    return color;
  }
}
