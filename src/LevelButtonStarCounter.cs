/*
 * Draws the row of stars under a level button. SetStars finds the child named Potential followed
 * by the star potential and activates it. It gives the first aStarPotential children of that child
 * a sprite from the buttonstars sheet, chosen by lock state, earned rating, style and world, and
 * then moves them up under this object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Sample script class <see cref="LevelButtonStarCounter"/>.
/// </summary>

public class LevelButtonStarCounter : MonoBehaviour
{
  /// <summary>
  /// An empty constructor.
  /// </summary>
  public LevelButtonStarCounter()
  {
  }

  public void SetStars(int aStarPotential, int aStarRating, WorldsEnum aWorld, bool aButtonLocked, LevelStylesEnum aLevelStyle)
  {
    Sprite[] stars = Resources.LoadAll<Sprite>("buttonstars");

    GameObject starPotentialContainer = null;

    string starPotentialContainerName = "Potential" + aStarPotential.ToString();
    foreach (Transform child in this.gameObject.transform)
    {
      if (child.name == starPotentialContainerName)
      {
        starPotentialContainer = child.gameObject;
        break;
      }
    }

    // A matching Potential child must exist, or this line throws.
    starPotentialContainer.SetActive(true);

    // Children are collected first because the loops below reparent them, which would change the
    // set being enumerated.
    List<GameObject> starSelectList = new List<GameObject>();
    foreach (Transform child in starPotentialContainer.gameObject.transform)
    {
      starSelectList.Add(child.gameObject);
    }

    if (aButtonLocked == true)
    {
      for (int starToDisplayIndex = 0; starToDisplayIndex < aStarPotential; starToDisplayIndex++)
      {
        int starsIndex = 0;
        if (aLevelStyle == LevelStylesEnum.turbo)
        {
          starsIndex = 1;
        }

        starSelectList[starToDisplayIndex].GetComponent<Image>().sprite      = stars[starsIndex];
        starSelectList[starToDisplayIndex].transform.SetParent(this.gameObject.transform, false);
      }
    }
    else
    {
      for (int starToDisplayIndex = 0; starToDisplayIndex < aStarPotential; starToDisplayIndex++)
      {
        int starsIndex = 0;
        if (starToDisplayIndex < aStarRating)
        {
          // Earned stars. Example: potential 3, rating 2, normal style and world value 1 give
          // sprites 3, 3 and 5.
          starsIndex = 3;
        }
        else
        {
          if (aLevelStyle == LevelStylesEnum.turbo)
          {
            starsIndex = 2;
          }
          else
          {
            // Unearned stars outside the turbo style use a per-world sprite, four places after the
            // world's enum value.
            starsIndex = (int)aWorld + 4;
          }
        }

        starSelectList[starToDisplayIndex].GetComponent<Image>().sprite      = stars[starsIndex];
        starSelectList[starToDisplayIndex].transform.SetParent(this.gameObject.transform, false);
      }
    }
  }
}
