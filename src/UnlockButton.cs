/*
 * Sends OnUnlockButton to Main on every tap, then plays its sound once, disables the button, and
 * after the clip length shows the golem, triggers its UnlockTapped animation and hides itself.
 */
using UnityEngine;
using System.Collections;

public class UnlockButton : MonoBehaviour {
	public GameObject GolemObject;

	private Coroutine _coroutine;
	private AudioSource _audioSource;
	private UnityEngine.UI.Button _button;
	private float _clipLengthSec;


	// Cache components and values
	protected void Awake() {
		_audioSource = GetComponent<AudioSource>();
		_clipLengthSec = _audioSource.clip.length;
		_button = GetComponent<UnityEngine.UI.Button>();
	}
	
	public void OnTap() {
		// This message goes out before the coroutine guard, so repeated taps during the sound each
		// reach Main.
		GameObject.Find("Scripts").GetComponent<Main>().SendMessage("OnUnlockButton");

		if (_coroutine == null) {
			_audioSource.Play();
			_coroutine = StartCoroutine("WaitForEndOfButtonSound");
			_button.enabled = false;	// disables the button until coroutine is completed
		}
	}
		private IEnumerator WaitForEndOfButtonSound() {
			float elapsed = 0f;
			while (elapsed < _clipLengthSec) {
					elapsed += Time.deltaTime;
					yield return false;
			}
			
			GolemObject.SetActive(true);
			GolemObject.GetComponent<Animator>().SetTrigger("UnlockTapped");
			this.gameObject.SetActive(false);
			_coroutine = null;
		}
}
