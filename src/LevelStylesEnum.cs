/// <summary>
/// The level style, parsed by name from the second word of each levels line.
/// </summary>
public enum LevelStylesEnum
{
  normal,
  turbo
}
