/*
 * Counts a duration down each unpaused frame once SetAndStart runs; when it falls below zero it
 * sends OnPlayerIdle to its own GameObject, then removes itself, so it fires once.
 */
using UnityEngine;

public class PlayerIdleTimer : MonoBehaviour {

	private bool _active;
	private float _duration;
	private float _timer;
	private bool _paused;

	// Set the duration and start the timer
	public void SetAndStart(float aDuration)
	{
		_duration = aDuration;
		_timer = _duration;
		_active = true;
	}

	void Update () {
		if (!_active)
			return;
		if (!_paused)
		{
			_timer -= Time.deltaTime;
			if (_timer < 0) {
				gameObject.SendMessage("OnPlayerIdle"); 
				Destroy(this);
			}
		}
	}

	public void Pause(bool aDoPause) {
		_paused = aDoPause;
	}

	public void Reset()
	{
		_timer = _duration;
		_active = true;
	}
}
