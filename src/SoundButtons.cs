using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LanguageButton : MonoBehaviour {
	public void OnTap() {
		GameObject.Find("GameData").GetComponent<GameData>().SendMessage("OnLanguageChange");
		// The sound plays before localization is reapplied, so it is heard even if relabelling
		// takes time.
		GetComponent<AudioSource>().Play();	// immediate play to set the correct audiolistener
		GameObject.Find("OptionsLocalizer").GetComponent<OptionsLocalizer>().ApplyLocalization();
	}
}

public class MusicButton : MonoBehaviour {
	void Awake() {
		// Runs in Awake so the labels match the saved state before the first frame is drawn.
		UpdateState();
	}
	public void UpdateState() {

		GameObject.Find("OptionsLocalizer").GetComponent<OptionsLocalizer>().ApplyLocalization();
	}
	public void OnTap() {
		// When sound is on, the button sound must play out before music is toggled; when off,
		// music is toggled first so the click can be heard.
		if(GameObject.Find("SoundManager").GetComponent<SoundManager>().IsSoundEnabled()) {
			// Play the button sound and wait before disabling music, otherwise the sound would be muted before having a chance to be heard
			GetComponent<AudioSource>().Play();
			// The button stays disabled until the coroutine ends, so repeated taps cannot start a
			// second toggle.
			StartCoroutine("WaitForEndOfButtonSoundBeforeApplyingChange");
			// Disable Button  that will be re-enabled once all coroutines have been run
			GetComponent<Button>().enabled = false;
		}
		else {
			// Play the button sound and enable sound immediately
			GameObject.Find("SoundManager").GetComponent<SoundManager>().SendMessage("OnMusicButton");
			UpdateState();
			// Played after the toggle so the click is not muted by the old state.
			GetComponent<AudioSource>().Play();
		}
	}

	// Once the button sound has played through turn off the sound
	private IEnumerator WaitForEndOfButtonSoundBeforeApplyingChange() {
		while (GetComponent<AudioSource>().isPlaying) {
				yield return false;
		}
		GameObject.Find("SoundManager").GetComponent<SoundManager>().SendMessage("OnMusicButton");
		UpdateState();
		// Re-enable button
		GetComponent<Button>().enabled = true;
	}
}
