using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race's world, on the "World" object of the game scene: it fills the "HazardPanel" with the
/// selected level's hazards and places on the track the hazards dragged from it.
/// </summary>
public class World : MonoBehaviour
{
  /// <summary>
  /// World-space Y of the track's top, set in the scene; hazards dropped above it land on the track.
  /// </summary>
  public float TrackTopY;

  private HazardPanel _hazardPanel;
  private GameObject  _draggedHazard;

  protected void Start()
  {
    _hazardPanel = GameObject.Find("HazardPanel").GetComponent<HazardPanel>();
    _hazardPanel.Initialize(Main.GetSelectedLevel().GetHazards(), TrackTopY);
  }

  /// <summary>
  /// Shows the selected hazard under the pointer; nothing happens when none is selected.
  /// </summary>
  public void OnHazardBeginDrag()
  {
    TrackNodesEnum type = _hazardPanel.GetSelectedHazardType();
    if (type == TrackNodesEnum.none)
    {
      return;
    }

    _draggedHazard = new GameObject("Hazard_" + type);
    _draggedHazard.transform.SetParent(this.transform, false);
    _draggedHazard.AddComponent<Image>().sprite = _hazardPanel.GetHazardCenterSprite(type);
    this.OnHazardDrag();
  }

  public void OnHazardDrag()
  {
    if (_draggedHazard != null)
    {
      Vector3 pointer = Camera.main.ScreenToWorldPoint(Input.mousePosition);
      _draggedHazard.transform.position = new Vector3(pointer.x, pointer.y, 0.0f);
    }
  }

  /// <summary>
  /// A hazard dropped above the track's top stays there and spends one; anywhere else it goes.
  /// </summary>
  public void OnHazardEndDrag()
  {
    if (_draggedHazard == null)
    {
      return;
    }

    if (_draggedHazard.transform.position.y > TrackTopY)
    {
      _hazardPanel.OnSpendHazard();
    }
    else
    {
      Destroy(_draggedHazard);
    }
    _draggedHazard = null;
  }
}
