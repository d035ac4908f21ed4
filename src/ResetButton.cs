/*
 * Drives a reset flow in three steps, each waiting out its button's clip length by summing frame
 * times before acting: tapping opens a confirmation popup behind a screen mask, confirm sends
 * OnResetGame to GameData and closes the popup, and cancel only closes it. Each step keeps its own
 * coroutine field, which blocks repeat taps until that step finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ResetButton : MonoBehaviour {
	public GameObject ResetConfirmationPopup;
	public GameObject ScreenMask;
	public GameObject UnlockButton;
	public GameObject Golem;

	private Coroutine _coroutineOnTap;
	private AudioSource _audioSourceOnTap;
	private Button _buttonOnTap;
	private float _clipLengthSecOnTap;

	private Coroutine _coroutineResetConfirm;
	private AudioSource _audioSourceResetConfirm;
	private float _clipLengthSecResetConfirm;

	private Coroutine _coroutineResetCancel;
	private AudioSource _audioSourceResetCancel;
	private float _clipLengthSecResetCancel;


	// Cache components and values
	protected void Awake() {
		_audioSourceOnTap = GetComponent<AudioSource>();
		// Clip length is read once here, so Awake needs an AudioSource with a clip on this object.
		_clipLengthSecOnTap = _audioSourceOnTap.clip.length;
		_buttonOnTap = GetComponent<Button>();
	}
	
	public void OnTap() {
		if (_coroutineOnTap == null) {
			_audioSourceOnTap.Play();
			_coroutineOnTap = StartCoroutine("WaitForEndOfButtonSound");
			_buttonOnTap.enabled = false;	// disables the button until coroutine is completed
		}
	}
		private IEnumerator WaitForEndOfButtonSound() {
			float elapsed = 0f;
			// Waits by accumulated deltaTime rather than by isPlaying, so a 0.5 s clip at 60 fps
			// waits about 30 frames.
			while (elapsed < _clipLengthSecOnTap) {
					elapsed += Time.deltaTime;
					yield return false;
			}
			
			// Display the popup window
			ScreenMask.SetActive(true);
			ResetConfirmationPopup.SetActive(true);
			_coroutineOnTap = null;
			_buttonOnTap.enabled = true;	// enables the button back
		}

	public void OnResetConfirm(GameObject aButton) {
		if (_coroutineResetConfirm == null) {
			// The confirm button's own AudioSource and clip length are read on each tap, so the
			// wait follows whichever button was passed in.
			_audioSourceResetConfirm = aButton.GetComponent<AudioSource>();
			_clipLengthSecResetConfirm = _audioSourceResetConfirm.clip.length;
			_audioSourceResetConfirm.Play();
			_coroutineResetConfirm = StartCoroutine("WaitForEndResetGameConfirmButtonSound");
		}
	}

		private	IEnumerator WaitForEndResetGameConfirmButtonSound() {
			float elapsed = 0f;
			while (elapsed < _clipLengthSecResetConfirm) {
				elapsed += Time.deltaTime;
				yield return false;
			}
			
			// Reset is requested via SendMessage, so GameData must have an OnResetGame handler or
			// Unity logs an error.
			GameObject.Find("GameData").GetComponent<GameData>().SendMessage("OnResetGame");

			// Close popup window
			ScreenMask.SetActive(false);
			ResetConfirmationPopup.SetActive(false);
			_coroutineResetConfirm = null;
		}

	public void OnResetCancel(GameObject aButton) {
		if (_coroutineResetCancel == null) {
			_audioSourceResetCancel = aButton.GetComponent<AudioSource>();
			_clipLengthSecResetCancel = _audioSourceResetCancel.clip.length;
			_audioSourceResetCancel.Play();
			_coroutineResetCancel = StartCoroutine("WaitForEndResetGameCancelButtonSound", aButton);
		}
	}

		//  close popup window
		private	IEnumerator WaitForEndResetGameCancelButtonSound(GameObject aButton) {

			float elapsed = 0f;
			while (elapsed < _clipLengthSecResetCancel) {
				elapsed += Time.deltaTime;
				yield return false;
			}

			ScreenMask.SetActive(false);
			ResetConfirmationPopup.SetActive(false);
			_coroutineResetCancel = null;
		}
}
