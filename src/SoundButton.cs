using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {
	void Awake() {
		UpdateState();
	}
	public void UpdateState() {

		GameObject.Find("OptionsLocalizer").GetComponent<OptionsLocalizer>().ApplyLocalization();
	}
	public void OnTap() {
		// Same ordering as the music button: when turning sound off, the click plays out first.
		if(GameObject.Find("SoundManager").GetComponent<SoundManager>().IsSoundEnabled()) {
			// Play the button sound and wait before disabling sound, otherwise the sound would be muted before having a chance to be heard
			GetComponent<AudioSource>().Play();
			StartCoroutine("WaitForEndOfButtonSoundBeforeApplyingChange");
			// Disable Button  that will be re-enabled once all coroutines have been run
			GetComponent<Button>().enabled = false;
		}
		else {
			// Play the button sound and enable sound immediately
			GameObject.Find("SoundManager").GetComponent<SoundManager>().SendMessage("OnSoundButton");
			// Sound is enabled before the click plays so the click is audible.
			UpdateState();
			GetComponent<AudioSource>().Play();
		}
	}

	// Once the button sound has played through turn off the sound
	private IEnumerator WaitForEndOfButtonSoundBeforeApplyingChange() {
		while (GetComponent<AudioSource>().isPlaying) {
				yield return false;
		}
		GameObject.Find("SoundManager").GetComponent<SoundManager>().SendMessage("OnSoundButton");
		UpdateState();
		// Re-enable button
		GetComponent<Button>().enabled = true;
	}
}
