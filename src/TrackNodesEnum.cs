/// <summary>
/// The hazards a player can place on the track; none means no hazard.
/// </summary>
public enum TrackNodesEnum
{
  none,
  boost,
  slow,
  knockout,
  swap,
  ghost
}
