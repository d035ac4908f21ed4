using UnityEngine;

/// <summary>
/// Sound and music on or off, saved, on the "SoundManager" object. Sound off silences the listener;
/// music off mutes the persistent "MusicPlayer".
/// </summary>
public class SoundManager : MonoBehaviour
{
  public const string K_SOUND_KEY = "Sound";
  public const string K_MUSIC_KEY = "Music";

  protected void Awake()
  {
    this.Apply();
  }

  public bool IsSoundEnabled()
  {
    return PlayerPrefs.GetInt(K_SOUND_KEY, 1) == 1;
  }

  public bool IsMusicEnabled()
  {
    return PlayerPrefs.GetInt(K_MUSIC_KEY, 1) == 1;
  }

  /// <summary>
  /// Called by name from SoundButton.
  /// </summary>
  public void OnSoundButton()
  {
    PlayerPrefs.SetInt(K_SOUND_KEY, this.IsSoundEnabled() ? 0 : 1);
    this.Apply();
  }

  /// <summary>
  /// Called by name from MusicButton.
  /// </summary>
  public void OnMusicButton()
  {
    PlayerPrefs.SetInt(K_MUSIC_KEY, this.IsMusicEnabled() ? 0 : 1);
    this.Apply();
  }

  private void Apply()
  {
    AudioListener.volume = this.IsSoundEnabled() ? 1.0f : 0.0f;
    GameObject.Find("MusicPlayer").GetComponent<AudioSource>().mute = !this.IsMusicEnabled();
  }
}
