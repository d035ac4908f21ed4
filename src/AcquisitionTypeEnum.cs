/// <summary>
/// Whether a world is free or sold. GameData returns Purchase for city and mines.
/// </summary>
public enum AcquisitionTypeEnum
{
  Free,
  Purchase
}
