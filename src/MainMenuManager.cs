using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

// This script is an aggregation of MonoBehavior callback functions for the Objects of the mainMenu scene
public class MainMenuManager : MonoBehaviour {

	/* ****************************************************
		* Public
	*****************************************************/
	// Local Constants
	public static float K_IPHONEX_NAVBUTTON_SHIFT_X = 110.0f;

	/* ****************************************************
		* Private
	*****************************************************/
	// Local variables
	private WorldsEnum _selectedWorld;

	// Main script reference
	private Main _mainScript;

	// GameData script reference
	private GameData _gameDataScript;

	// ScrollSnapRect script reference
	private ScrollSnapRect _snapScrollerScript;
	
	/* ****************************************************
		* Inspector assigned
	*****************************************************/
	// UI Screen mask for modal popup windows
	public GameObject _backgroundMask;

	// Locked world popup
	public GameObject _lockedPopup;

	// Social Not Connected popup
	public GameObject _socialNotConnectedPopup;

	/*
	* Monobehavior functions
	*/
	void Start() {
		// Script references
		_mainScript = GameObject.Find("Scripts").GetComponent<Main>();
		// GameObject.Find matches active objects by exact name, so renaming or disabling
		// "Scripts", "GameData" or "SnapScroller" in the scene makes the matching GetComponent
		// call throw here.
		_gameDataScript = GameObject.Find("GameData").GetComponent<GameData>();
		_snapScrollerScript = GameObject.Find("SnapScroller").GetComponent<ScrollSnapRect>();

		// Snapscroller initialization
		_selectedWorld = Main.GetSelectedWorldName();
		// The scroller gets this manager and the stored world so it can start on that page and
		// report page changes back through OnChangeWorldSelection.
		_snapScrollerScript.Initialize(GetComponent<MainMenuManager>(), _selectedWorld);

		// Deal with iPhoneX resolution overlaps
		if (Main.IsDeviceiPhoneX(false)) {

			// Repostion world navigation buttons			
			GameObject nextButton = GameObject.Find("NextButton");
			// The shift is applied once on Start to the current position, so the layout is only
			// right if the scene loads with the default anchors; 110 units inward from the right
			// edge.
			nextButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(
				nextButton.GetComponent<RectTransform>().anchoredPosition.x - K_IPHONEX_NAVBUTTON_SHIFT_X,
				 nextButton.GetComponent<RectTransform>().anchoredPosition.y
			);
			GameObject prevButton = GameObject.Find("PreviousButton");
			// The previous button sits on the left edge, so it moves right by the same 110 units
			// to mirror the next button.
			prevButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(
				prevButton.GetComponent<RectTransform>().anchoredPosition.x + K_IPHONEX_NAVBUTTON_SHIFT_X,
				prevButton.GetComponent<RectTransform>().anchoredPosition.y
			);

			// Reposition top bar buttons
			GameObject optionsButton = GameObject.Find("Button_Options");
			// Top bar buttons are assumed anchored on the right, so they move left like the next
			// button.
			optionsButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(
				optionsButton.GetComponent<RectTransform>().anchoredPosition.x - K_IPHONEX_NAVBUTTON_SHIFT_X,
				optionsButton.GetComponent<RectTransform>().anchoredPosition.y 
			);
			GameObject tutorialsButton = GameObject.Find("Button_Tutorials");
			tutorialsButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(
				tutorialsButton.GetComponent<RectTransform>().anchoredPosition.x - K_IPHONEX_NAVBUTTON_SHIFT_X,
				tutorialsButton.GetComponent<RectTransform>().anchoredPosition.y 
			);
			GameObject achievementsButton = GameObject.Find("Button_Achievements");
			achievementsButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(
				achievementsButton.GetComponent<RectTransform>().anchoredPosition.x - K_IPHONEX_NAVBUTTON_SHIFT_X,
				achievementsButton.GetComponent<RectTransform>().anchoredPosition.y 
			);
		}
	}

	/// <summary>
	/// The index arrives as an int from the scroller and is cast straight to WorldsEnum, so page
	/// order must match the enum order.
	/// </summary>
	public void OnChangeWorldSelection(int aWorldNameIndex) {
		// Update chapter buttons etc..
		_selectedWorld = (WorldsEnum)aWorldNameIndex;
		// Keeps Main in step so the choice survives when this scene is reloaded and Start reads it
		// back.
		_mainScript.ChangeSelectedWorld(_selectedWorld);
	}

	public void OnPlayButton() {
		
		// Cheat enabled
		if (_gameDataScript.IsGameCheatActive()) {
			// The cheat skips every availability check, including purchase, and starts the world
			// directly.
			_mainScript.OnWorldButton(_selectedWorld);
			return;
		}

		// Main game logic here
		if (_gameDataScript.GetEpisodeAvailability(_selectedWorld) == EpisodeAvailabilityEnum.unlocked) {
			// Player can play this episode
			_mainScript.OnWorldButton(_selectedWorld);
		}
		else if (_gameDataScript.GetEpisodeAvailability(_selectedWorld) == EpisodeAvailabilityEnum.locked) {
			// The player needs to purchase or complete the previous episode

			// Show popup that the previous episode needs to be completed
			_backgroundMask.SetActive(true);
			// Localization is set before the popup is shown so the player never sees unlocalized
			// text for a frame.
			GetComponent<MainMenuLocalizer>().SetLockedEpisodePopupLocalization();
			_lockedPopup.SetActive(true);
		}
		else if (_gameDataScript.GetEpisodeAvailability(_selectedWorld) == EpisodeAvailabilityEnum.purchase) {
			// Player can Purchase
			if (_selectedWorld == WorldsEnum.city)
				GameObject.Find("Scripts").GetComponent<Purchaser>().BuyEpisode2();
			else if (_selectedWorld == WorldsEnum.mines)
				GameObject.Find("Scripts").GetComponent<Purchaser>().BuyEpisode4();
		}
	}

	public void OnOptionsButton(GameObject aButton) {
		// Play the button sound and hand off scene transition to corouting monitoring button sound length
		aButton.GetComponent<AudioSource>().Play();
		// Passing the method by name means renaming the coroutine silently stops the scene load.
		StartCoroutine("WaitForEndOfButtonSoundBeforeLoadingOptions", aButton);
	}
	private IEnumerator WaitForEndOfButtonSoundBeforeLoadingOptions(GameObject aButton) {
		// Loading the scene at once would unload the button and cut its sound, so the load waits
		// until isPlaying turns false.
		while (aButton.GetComponent<AudioSource>().isPlaying) {
			yield return false;
		}
		SceneManager.LoadScene("sceneOptions");
	}

	public void OnTutorialsButton(GameObject aButton) {
		// Play the button sound and hand off scene transition to corouting monitoring button sound length
		aButton.GetComponent<AudioSource>().Play();
		// Same name-based start as the options button; keep this string in step with the method
		// name.
		StartCoroutine("WaitForEndOfButtonSoundBeforeLoadingTutorials", aButton);
	}
	private IEnumerator WaitForEndOfButtonSoundBeforeLoadingTutorials(GameObject aButton) {
		while (aButton.GetComponent<AudioSource>().isPlaying) {
			yield return false;
		}
		SceneManager.LoadScene("sceneTutorials");
	}
	
	public void OnAchievementsButton(GameObject aButton) {
		// Play the button sound and hand off scene transition to corouting monitoring button sound length
		aButton.GetComponent<AudioSource>().Play();
		// Same name-based start as the options button; keep this string in step with the method
		// name.
		StartCoroutine("WaitForEndOfButtonSoundBeforeLoadingAchievements", aButton);
	}
	private IEnumerator WaitForEndOfButtonSoundBeforeLoadingAchievements(GameObject aButton) {
		while (aButton.GetComponent<AudioSource>().isPlaying) {
			yield return false;
		}

		// Show achievements UI popup if device is connnected to social
		if(GameData.SocialAuthenticationSuccess)
			Social.ShowAchievementsUI();
		else {
			// Show error popup
			GetComponent<MainMenuLocalizer>().SetSocialNotConnectedPopupLocalization();
			// The mask is enabled with the popup so taps behind the modal window are blocked.
			_backgroundMask.SetActive(true);
			_socialNotConnectedPopup.SetActive(true);
		}
	}

	public void OnLockedPopupDone(GameObject aOkButton) {
		// Play the Ok button sound and hand off scene transition to corouting monitoring button sound length
		aOkButton.GetComponent<AudioSource>().Play();
		StartCoroutine("WaitForEndOfLockedPopupOkButtonSound", aOkButton);
	}
	private IEnumerator WaitForEndOfLockedPopupOkButtonSound(GameObject aOkButton) {
		// Monitor button sound end
		while (aOkButton.GetComponent<AudioSource>().isPlaying) {
				yield return false;
		}
		// Close the popup window
		_backgroundMask.SetActive(false);
		// Mask and popup are closed together; leaving the mask on would block the whole menu.
		_lockedPopup.SetActive(false);
	}

		public void OnSocialNotConnectedPopupDone(GameObject aOkButton) {
		// Play the Ok button sound and hand off scene transition to corouting monitoring button sound length
		aOkButton.GetComponent<AudioSource>().Play();
		StartCoroutine("WaitForEndOfSocialNotConnectedPopupOkButtonSound", aOkButton);
	}
	private IEnumerator WaitForEndOfSocialNotConnectedPopupOkButtonSound(GameObject aOkButton) {
		// Monitor button sound end
		while (aOkButton.GetComponent<AudioSource>().isPlaying) {
				yield return false;
		}
		// Close the popup window
		_backgroundMask.SetActive(false);
		// Mask and popup are closed together, matching the order they were opened in.
		_socialNotConnectedPopup.SetActive(false);
	}
}
