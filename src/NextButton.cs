using UnityEngine;

public class NextButton : MonoBehaviour {

	/// <summary>
	/// SendMessage fails quietly if no receiver exists unless a receiver is required, so a missing
	/// handler on Main shows no error.
	/// </summary>
	public void OnTap() {
		// Move to next Object
		GameObject.Find("Scripts").GetComponent<Main>().SendMessage("OnTutorialNextButton");
	}
}
