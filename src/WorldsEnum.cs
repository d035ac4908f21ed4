/// <summary>
/// The game's worlds, in the order of the main menu's pages.
/// </summary>
public enum WorldsEnum
{
  meadow,
  city,
  beach,
  mines
}
