/*
 * Builds each scene's objects from code and wires them the way the scripts expect to find them.
 * Register maps the six scene names and the "HazardButton" prefab to their builders. Every scene
 * builder begins with AddCommon, which creates "GameData" and then "Scripts". Each builder then
 * adds objects through the Add, AddButton, AddText and AddImage helpers and assigns script fields
 * directly, or through SetField when a field is private. AddButton connects each click to a
 * handler that receives the button itself, and it gives every button a click sound.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
  /// <summary>
  /// Builds each scene's objects as its scene file would: what the scripts look up by name, the
  /// inspector values they read, and the clicks the buttons are wired to.
  /// </summary>
  public static class Scenes
  {
    /// <summary>
    /// The length of every click clip, used for buttons and for the hazard panel.
    /// </summary>
    public const float K_CLICK_SECONDS = 0.3f;

    public static void Register()
    {
      Engine.RegisterScene("sceneMainMenu", BuildMainMenu);
      Engine.RegisterScene("sceneLevels", BuildLevels);
      Engine.RegisterScene("sceneLoading", BuildLoading);
      Engine.RegisterScene("sceneGame", BuildGame);
      Engine.RegisterScene("sceneOptions", BuildOptions);
      Engine.RegisterScene("sceneTutorials", BuildTutorials);
      // Engine builds the hazard button from this prefab builder, not from a scene.
      Engine.RegisterPrefab("HazardButton", BuildHazardButton);
    }

    private static void BuildMainMenu()
    {
      // GameData is created before the other scripts so that its levels and localization are
      // loaded before they wake.
      AddCommon();
      GameObject managerObject = Add("MainMenuManager");
      MainMenuManager manager = managerObject.AddComponent<MainMenuManager>();
      MainMenuLocalizer localizer = managerObject.AddComponent<MainMenuLocalizer>();

      // The popups and the mask start inactive. Purchaser.Buy reaches them through these public
      // fields and activates them when a purchase is refused.
      manager._backgroundMask = Add("BackgroundMask", null, false);
      manager._lockedPopup = Add("LockedPopup", null, false);
      localizer._lockedPopupTitle = AddText("Title", manager._lockedPopup);
      localizer._lockedPopupDescription = AddText("Description", manager._lockedPopup);
      // AddButton returns the button, and AddText puts "Text" under it. The localizer's field is
      // therefore the text inside the OK button.
      localizer._lockedPopupOkButtonText = AddText("Text", AddButton("OkButton", manager._lockedPopup, manager.OnLockedPopupDone));
      manager._socialNotConnectedPopup = Add("SocialPopup", null, false);
      localizer._socialNotConnectedPopupDescription = AddText("Description", manager._socialNotConnectedPopup);
      localizer._socialNotConnectedPopupOkButtonText = AddText("Text", AddButton("OkButton", manager._socialNotConnectedPopup, manager.OnSocialNotConnectedPopupDone));

      // Purchaser.Buy looks up "SnapScroller" by name. ScrollSnapRect.Initialize takes the first
      // child as the content, so "Content" must be added first.
      GameObject scroller = Add("SnapScroller");
      ScrollSnapRect snap = scroller.AddComponent<ScrollSnapRect>();
      // ScrollSnapRect.Snap uses this object's rect width as the page width. The pages below are
      // spaced by the same 1920.
      scroller.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
      GameObject content = Add("Content", scroller);
      WorldsEnum[] worlds = Enum.GetValues<WorldsEnum>();
      localizer.EpisodeTitles = new GameObject[worlds.Length];
      foreach (WorldsEnum world in worlds)
      {
        GameObject page = Add(world.ToString(), content);
        // Each page sits at world index × 1920, so page 2 is at x=3840 and snapping to it moves
        // the content to -3840. Indexing EpisodeTitles by (int)world requires the enum values to
        // run from 0 to one less than their count.
        page.GetComponent<RectTransform>().anchoredPosition = new Vector2((int)world * 1920, 0);
        localizer.EpisodeTitles[(int)world] = AddImage("Title", page).gameObject;
        // The PlayButton component is fetched when the button is clicked, so adding it after the
        // listener is fine.
        GameObject playObject = AddButton("PlayButton", page, button => button.GetComponent<PlayButton>().OnTap());
        playObject.AddComponent<Image>();
        PlayButton play = playObject.AddComponent<PlayButton>();
        play.World = world;
        play.PlayButtonSprite_Play = new Sprite { name = "playbutton_play" };
        play.PlayButtonSprite_Locked = new Sprite { name = "playbutton_locked" };
        play.PlayButtonSprite_Buy = new Sprite { name = "playbutton_buy" };
        AddImage("PlayWord", playObject);
        AddImage("FreeTag", playObject);
      }

      // Next and previous sit at x = ±860, on either side of the page.
      AddButton("NextButton", null, button => snap.NextScreen(), 860, 0);
      AddButton("PreviousButton", null, button => snap.PreviousScreen(), -860, 0);
      AddButton("Button_Options", null, manager.OnOptionsButton, -120, -70);
      AddButton("Button_Tutorials", null, manager.OnTutorialsButton, -260, -70);
      AddButton("Button_Achievements", null, manager.OnAchievementsButton, -400, -70);
    }

    private static void BuildLevels()
    {
      AddCommon();
      AddCanvasAndCamera();
      Add("BackButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(-860, 440);

      GameObject selectorObject = Add("LevelSelector");
      LevelSelector selector = selectorObject.AddComponent<LevelSelector>();
      // Seven sprites named "levelbutton_" plus each entry, kept in this order.
      selector.LevelButtonSprites = Array.ConvertAll(
        new[] { "locked", "turbo_locked", "turbo", "meadow", "city", "beach", "mines" },
        name => new Sprite { name = "levelbutton_" + name });

      // There is one button per level of the world with the most levels, so every world's levels
      // fit. For example, if meadow has 12 levels and city has 10, 12 buttons are made. The
      // condition calls CountLargestWorldLevels, and so reads the levels file again, on every
      // pass.
      for (int buttonIndex = 0; buttonIndex < CountLargestWorldLevels(); buttonIndex++)
      {
        GameObject button = AddButton("LevelButton", selectorObject, tapped => tapped.GetComponent<LevelButton>().OnTap());
        button.AddComponent<Image>();
        button.AddComponent<LevelButton>();
        AddText("Number", button);
        GameObject starCounter = Add("StarCounter", button);
        starCounter.AddComponent<LevelButtonStarCounter>();
        // Three inactive containers, Potential1 to Potential3, hold 1, 2 and 3 Star images, which
        // makes six stars per button.
        for (int potential = 1; potential <= 3; potential++)
        {
          GameObject container = Add("Potential" + potential, starCounter, false);
          for (int star = 0; star < potential; star++)
          {
            AddImage("Star", container);
          }
        }
        AddImage("TutorialMarker", button);
      }
    }

    private static void BuildLoading()
    {
      AddCommon();
      Add("LoadingDots").AddComponent<LoadingDots>();
    }

    private static void BuildGame()
    {
      AddCommon();
      AddCanvasAndCamera();
      // World reads this value as the top of its track, -2.5 world units.
      Add("World").AddComponent<World>().TrackTopY = -2.5f;
      GameObject panel = Add("HazardPanel");
      panel.AddComponent<HazardPanel>();
      // The panel gets a click clip but no Button.
      AddClip(panel);
    }

    private static GameObject BuildHazardButton()
    {
      // The prefab has no parent. Its click hands the button to its own HazardButton script.
      GameObject button = AddButton("HazardButton", null, tapped => tapped.GetComponent<HazardButton>().OnTap());
      button.AddComponent<Image>();
      button.AddComponent<HazardButton>();
      AddImage("Center", button);
      AddText("Counter", button);
      AddText("Label", button);
      return button;
    }

    private static void BuildOptions()
    {
      AddCommon();
      Add("SoundManager").AddComponent<SoundManager>();
      OptionsLocalizer localizer = Add("OptionsLocalizer").AddComponent<OptionsLocalizer>();
      // The golem starts inactive and has an Animator. UnlockButton and ResetButton both receive
      // this one object.
      GameObject golem = Add("Golem", null, false);
      golem.AddComponent<Animator>();

      GameObject sound = AddButton("SoundButton", null, button => button.GetComponent<SoundButton>().OnTap());
      sound.AddComponent<SoundButton>();
      localizer.SoundButtonText = AddText("Text", sound);
      GameObject music = AddButton("MusicButton", null, button => button.GetComponent<MusicButton>().OnTap());
      music.AddComponent<MusicButton>();
      localizer.MusicButtonText = AddText("Text", music);
      GameObject language = AddButton("LanguageButton", null, button => button.GetComponent<LanguageButton>().OnTap());
      language.AddComponent<LanguageButton>();
      localizer.LanguageButtonText = AddText("Text", language);

      GameObject restoreObject = AddButton("RestoreButton", null, button => button.GetComponent<RestoreButton>().OnTap());
      RestoreButton restore = restoreObject.AddComponent<RestoreButton>();
      localizer.RestoreButtonText = AddText("Text", restoreObject);
      GameObject restorePopup = Add("RestorePopup", null, false);
      AddText("Description", restorePopup);
      AddButton("OkButton", restorePopup, restore.OnRestorePurchasePopupDone);
      // RestoreButton's popup and mask fields are private, so they are set by name through
      // reflection.
      SetField(restore, "_restorePurchasePopup", restorePopup);
      SetField(restore, "_backgroundMask", Add("BackgroundMask", null, false));

      GameObject unlockObject = AddButton("UnlockButton", null, button => button.GetComponent<UnlockButton>().OnTap());
      unlockObject.AddComponent<UnlockButton>().GolemObject = golem;

      GameObject resetObject = AddButton("ResetButton", null, button => button.GetComponent<ResetButton>().OnTap());
      ResetButton reset = resetObject.AddComponent<ResetButton>();
      localizer.ResetButtonText = AddText("Text", resetObject);
      reset.ResetConfirmationPopup = Add("ResetPopup", null, false);
      reset.ScreenMask = Add("ScreenMask", null, false);
      reset.UnlockButton = unlockObject;
      reset.Golem = golem;
      localizer.ResetPopupTitle = AddText("Title", reset.ResetConfirmationPopup);
      localizer.ResetPopupDescription = AddText("Description", reset.ResetConfirmationPopup);
      // The OK and Cancel buttons both sit inside ResetPopup, and the localizer gets the text of
      // each.
      localizer.ResetPopupOkButtonText = AddText("Text", AddButton("OkButton", reset.ResetConfirmationPopup, reset.OnResetConfirm));
      localizer.ResetPopupCancelButtonText = AddText("Text", AddButton("CancelButton", reset.ResetConfirmationPopup, reset.OnResetCancel));
    }

    private static void BuildTutorials()
    {
      // Only the first step is active, so Main.OnTutorialNextButton finds exactly one active step
      // to advance from.
      AddCommon().TutorialSteps = new[] { Add("Step1"), Add("Step2", null, false), Add("Step3", null, false) };
      AddButton("NextButton", null, button => button.GetComponent<NextButton>().OnTap()).AddComponent<NextButton>();
    }

    /// <summary>
    /// What every scene holds first: "GameData", then "Scripts" with Main and Purchaser.
    /// </summary>
    private static Main AddCommon()
    {
      // GameData.GetEpisodeAvailability finds the "Scripts" object by name to reach Purchaser.
      Add("GameData").AddComponent<GameData>();
      GameObject scripts = Add("Scripts");
      scripts.AddComponent<Purchaser>();
      return scripts.AddComponent<Main>();
    }

    private static void AddCanvasAndCamera()
    {
      GameObject canvas = Add("Canvas");
      canvas.AddComponent<Canvas>();
      canvas.AddComponent<CanvasScaler>();
      canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
      // The camera sits 10 units back on z, looking at the origin.
      Add("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
    }

    private static int CountLargestWorldLevels()
    {
      int[] counts = new int[Enum.GetValues<WorldsEnum>().Length];
      foreach (string line in GameData.ReadLevelLines())
      {
        // The first word of each line names the world, and an unknown name makes Enum.Parse throw.
        // For example, lines starting "meadow", "meadow" and "city" give counts meadow=2 and
        // city=1, and the method returns 2.
        counts[(int)Enum.Parse<WorldsEnum>(line.Split(' ')[0])]++;
      }
      return counts.Max();
    }

    private static GameObject Add(string aName, GameObject aParent = null, bool aActive = true)
    {
      GameObject gameObject = new GameObject(aName);
      // With no parent the object becomes a scene root. Passing false keeps its local values
      // rather than its world position.
      gameObject.transform.SetParent(aParent?.transform, false);
      gameObject.SetActive(aActive);
      return gameObject;
    }

    /// <summary>
    /// A button with a click sound, whose click hands the button itself to the handler.
    /// </summary>
    private static GameObject AddButton(string aName, GameObject aParent, Action<GameObject> aOnClick, float aX = 0, float aY = 0)
    {
      GameObject button = Add(aName, aParent);
      button.GetComponent<RectTransform>().anchoredPosition = new Vector2(aX, aY);
      // The lambda captures the button, so the handler receives the button object itself.
      button.AddComponent<Button>().onClick.AddListener(() => aOnClick(button));
      AddClip(button);
      return button;
    }

    private static void AddClip(GameObject aObject)
    {
      aObject.AddComponent<AudioSource>().clip = new AudioClip { name = "click", length = K_CLICK_SECONDS };
    }

    private static Text AddText(string aName, GameObject aParent)
    {
      return Add(aName, aParent).AddComponent<Text>();
    }

    private static Image AddImage(string aName, GameObject aParent)
    {
      return Add(aName, aParent).AddComponent<Image>();
    }

    /// <summary>
    /// Sets a private inspector field, as the scene file does.
    /// </summary>
    private static void SetField(object aTarget, string aName, object aValue)
    {
      // Instance | NonPublic finds private instance fields. A misspelt name makes GetField return
      // null, and the SetValue call then throws a NullReferenceException.
      aTarget.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(aTarget, aValue);
    }
  }
}
