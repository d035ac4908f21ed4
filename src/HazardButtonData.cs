/// <summary>
/// One hazard that a level hands the player, and how many times it can be placed.
/// </summary>
public class HazardButtonData
{
  public TrackNodesEnum Type;
  public int            Usage;
}
