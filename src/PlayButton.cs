using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PlayButton : MonoBehaviour {

	/* ****************************************************
		* Public
	*****************************************************/
	// The world this Play button starts - Used for selection logic on send message on tap
	public WorldsEnum World;

	
	/* ****************************************************
		* Private
	*****************************************************/
	private GameObject _playWord;		// The Play text on the PlayButton
	private GameObject _freeTag;		// Free Tag or ToBe
	private Coroutine _coroutine;
	private AudioSource _audioSource;
	private float _clipLengthSec;


	/* ****************************************************
		* Inspector assigned
	*****************************************************/
	[Tooltip("Sprite for the enabled Play button")]
	public Sprite PlayButtonSprite_Play;

	[Tooltip("Sprite for the Play button for a locked episode")]
	public Sprite PlayButtonSprite_Locked;

	[Tooltip("Sprite for the Play button for an episode that needs to be bought")]
	public Sprite PlayButtonSprite_Buy;
	


	/*
	* Monobehavior functions
	*/
	// Cache components and values
	protected void Awake() {
		_audioSource = GetComponent<AudioSource>();
		_clipLengthSec = _audioSource.clip.length;
	}
	void Start () {
		// Set references
		for(int i =0; i < transform.childCount; i++) {
			Transform child = transform.GetChild(i);

			if(child.name == "PlayWord") {
				_playWord = child.gameObject;
				// Children are matched by exact name; a missing PlayWord or FreeTag leaves the
				// field null and RefreshState throws.
				_playWord.GetComponent<Image>().sprite = GameObject.Find("MainMenuManager").GetComponent<MainMenuLocalizer>().GetPlayButtonWordSprite();
			}
			if(child.name == "FreeTag") {
				_freeTag = child.gameObject;
				_freeTag.GetComponent<Image>().sprite = GameObject.Find("MainMenuManager").GetComponent<MainMenuLocalizer>().GetPlayButtonFreeTagSprite();
			}
		}
		RefreshState();
	}

	/*
	* Live logic functions
	*/
	// Refresh button style based on episode avaialibility
	void RefreshState() {
		GameData gameDataScript = GameObject.Find("GameData").GetComponent<GameData>();
		EpisodeAvailabilityEnum episodeAvailability = gameDataScript.GetEpisodeAvailability(World);

		// The cheat overrides any locked or purchase state, matching OnPlayButton.
		if (episodeAvailability == EpisodeAvailabilityEnum.unlocked || gameDataScript.IsGameCheatActive()) {
			// Cheat or Play button
			gameObject.GetComponent<Image>().sprite = PlayButtonSprite_Play;
			_playWord.SetActive(true);
			_freeTag.SetActive(false);
		}
		else if (episodeAvailability == EpisodeAvailabilityEnum.locked) {
			// Locked button
			gameObject.GetComponent<Image>().sprite = PlayButtonSprite_Locked;
			_playWord.SetActive(false);
			// check if this is a world that is accessible for free
			if(gameDataScript.GetEpisodeAcquisitionType(World) == AcquisitionTypeEnum.Free)
				_freeTag.SetActive(true);
			else
				_freeTag.SetActive(false);
		}
		else {
			// Buy button
			gameObject.GetComponent<Image>().sprite = PlayButtonSprite_Buy;
			_playWord.SetActive(false);
			_freeTag.SetActive(false);
		}
	}



	// Play world event sends message OnWorldButton
	public void OnTap() {
		if (_coroutine == null) {
			// Play the button sound and monitor it before sending the Tap message to MainMenuManager
			_audioSource.Play();
			_coroutine = StartCoroutine("WaitForEndOfSoundAndSendTapMessage");
		}
	}
	private IEnumerator WaitForEndOfSoundAndSendTapMessage() {
		float elapsed = 0f;
		// Waits the clip length in frame time before handing the tap to MainMenuManager.
		while (elapsed < _clipLengthSec) {
				elapsed += Time.deltaTime;
				yield return false;
		}
		
		GameObject.Find("MainMenuManager").SendMessage("OnPlayButton");
		_coroutine =  null;
	}

	// called from snap scroll
	public void OnRefreshPlayButtonState() {
		// The scroller calls this after a page change so the sprite matches the newly shown world.
		RefreshState();
	}
}
