using UnityEngine;

public class NextButton : MonoBehaviour {

	/// <summary>
	/// SendMessage requires a receiver unless told otherwise, so a missing handler on Main logs an
	/// error.
	/// </summary>
	public void OnTap() {
		// Move to next Object
		GameObject.Find("Scripts").GetComponent<Main>().SendMessage("OnTutorialNextButton");
	}
}
