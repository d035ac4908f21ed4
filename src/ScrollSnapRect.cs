using UnityEngine;

/// <summary>
/// The main menu's pages, one a world in WorldsEnum order, under this object's first child (the
/// content). Snapping shifts the content by whole page widths.
/// </summary>
public class ScrollSnapRect : MonoBehaviour
{
  private MainMenuManager _manager;
  private RectTransform   _content;
  private int             _page;

  public void Initialize(MainMenuManager aManager, WorldsEnum aWorld)
  {
    _manager = aManager;
    _content = this.transform.GetChild(0).GetComponent<RectTransform>();
    _page    = (int)aWorld;
    this.Snap();
  }

  public void NextScreen()
  {
    if (_page < _content.childCount - 1)
    {
      _page++;
      this.OnPageChanged();
    }
  }

  public void PreviousScreen()
  {
    if (_page > 0)
    {
      _page--;
      this.OnPageChanged();
    }
  }

  public void RefreshPlayButtons()
  {
    foreach (Transform page in _content)
    {
      page.Find("PlayButton").SendMessage("OnRefreshPlayButtonState");
    }
  }

  private void OnPageChanged()
  {
    this.Snap();
    _manager.OnChangeWorldSelection(_page);
    this.RefreshPlayButtons();
  }

  private void Snap()
  {
    float pageWidth = this.GetComponent<RectTransform>().rect.width;
    _content.anchoredPosition = new Vector2(-_page * pageWidth, _content.anchoredPosition.y);
  }
}
