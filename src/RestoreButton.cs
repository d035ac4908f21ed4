using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class RestoreButton : MonoBehaviour {

	[SerializeField]
	private GameObject _restorePurchasePopup;		// modal popup window where user is notified of the outcome of their action
	[SerializeField]
	private GameObject _backgroundMask;

	private Coroutine _coroutine;
	private AudioSource _audioSource;
	private Button _button;
	private float _clipLengthSec;


	// Cache components and values
	protected void Awake() {
		// Requires an AudioSource with a clip; a missing clip throws here.
		_audioSource = GetComponent<AudioSource>();
		_clipLengthSec = _audioSource.clip.length;
		_button = GetComponent<Button>();
	}
	
	public void OnTap() {
		// Only one restore may be requested at a time while the sound plays.
		if (_coroutine == null) {
			_audioSource.Play();
			_coroutine = StartCoroutine("WaitForEndOfButtonSound");
			_button.enabled = false;	// disables the button until coroutine is completed
		}
	}
		private IEnumerator WaitForEndOfButtonSound() {
			float elapsed = 0f;
			// Elapsed time over the clip length; a clip of length zero skips the wait.
			while (elapsed < _clipLengthSec) {
					elapsed += Time.deltaTime;
					yield return false;
			}
			
			// Callback for this story upon completion is RestorePurchase()
			GameObject.Find("Scripts").GetComponent<Purchaser>().RestorePurchases(RestorePurchase);

			_coroutine = null;
			_button.enabled = true;	// enables the button once done here
		}


	public void OnRestorePurchasePopupDone(GameObject aOkButton) {
		// Play the Ok button sound and hand off scene transition to corouting monitoring button sound length
		aOkButton.GetComponent<AudioSource>().Play();
		// Closing waits for the Ok sound, since deactivating the popup would cut it.
		StartCoroutine("WaitForEndOfRestorePurchasePopupOkButtonSound", aOkButton);
	}
	private IEnumerator WaitForEndOfRestorePurchasePopupOkButtonSound(GameObject aOkButton) {
		// Monitor button sound end
		while (aOkButton.GetComponent<AudioSource>().isPlaying) {
				yield return false;
		}
		// Close the popup window
		_backgroundMask.SetActive(false);
		_restorePurchasePopup.SetActive(false);
	}

	// Upon completion message popup window
	private void RestorePurchase(bool result) {
		// Show purchase popup
		_backgroundMask.SetActive(true);

		// Text is chosen from the current localization at callback time, so a language change
		// during a restore is reflected.
		LocalizationScriptableObject localization = GameObject.Find("GameData").GetComponent<GameData>().CurrentLocalization;
		_restorePurchasePopup.transform.Find("Description").GetComponent<Text>().text = (result) ? localization.RestorePurchaseCompleted : localization.RestorePurchaseFailed;
		_restorePurchasePopup.SetActive(true);
	}
}
