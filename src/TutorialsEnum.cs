/// <summary>
/// The tutorial a level opens with; none for most levels.
/// </summary>
public enum TutorialsEnum
{
  none,
  howToPlay,
  knockout,
  swap,
  turboRace,
  ghostHazard
}
