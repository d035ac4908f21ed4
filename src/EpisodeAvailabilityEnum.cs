/// <summary>
/// A world's state from GameData: open, locked behind the previous world, or waiting for its
/// purchase.
/// </summary>
public enum EpisodeAvailabilityEnum
{
  unlocked,
  locked,
  purchase
}
