using System;
using UnityEngine;

/// <summary>
/// Buys and restores the worlds sold in the store, on the "Scripts" object.
/// </summary>
public class Purchaser : MonoBehaviour
{
  public const string K_PRODUCT_EPISODE_2 = "episode2";
  public const string K_PRODUCT_EPISODE_4 = "episode4";

  public void BuyEpisode2()
  {
    this.Buy(K_PRODUCT_EPISODE_2);
  }

  public void BuyEpisode4()
  {
    this.Buy(K_PRODUCT_EPISODE_4);
  }

  /// <summary>
  /// Only the sold worlds, city and mines, have a product.
  /// </summary>
  public bool IsEpisodePurchased(WorldsEnum aWorld)
  {
    return AppStore.Owns(aWorld == WorldsEnum.city ? K_PRODUCT_EPISODE_2 : K_PRODUCT_EPISODE_4);
  }

  public void RestorePurchases(Action<bool> aCallback)
  {
    aCallback(AppStore.Restore());
  }

  /// <summary>
  /// A sale shows on the play buttons at once; a refusal is told in the main menu's locked popup.
  /// </summary>
  private void Buy(string aProductId)
  {
    if (AppStore.Buy(aProductId))
    {
      GameObject.Find("SnapScroller").GetComponent<ScrollSnapRect>().RefreshPlayButtons();
    }
    else
    {
      MainMenuManager manager = GameObject.Find("MainMenuManager").GetComponent<MainMenuManager>();
      manager._backgroundMask.SetActive(true);
      manager.GetComponent<MainMenuLocalizer>().SetUnavailablePurchasePopupLocalization();
      manager._lockedPopup.SetActive(true);
    }
  }
}
