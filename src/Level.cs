/// <summary>
/// One level as GameData reads it, with the star rating saved for it.
/// </summary>
public class Level
{
  private WorldsEnum         _world;
  private LevelStylesEnum    _style;
  /// <summary>
  /// The star potential, taken from the third word of the level's line.
  /// </summary>
  private int                _starPotential;
  private TutorialsEnum      _tutorial;
  /// <summary>
  /// The array is stored and returned as the same reference, so a change made through GetHazards
  /// changes this level.
  /// </summary>
  private HazardButtonData[] _hazards;
  /// <summary>
  /// The rating is read from PlayerPrefs when the level is loaded. There is no setter, so a new
  /// rating appears only when GameData.LoadLevels builds new Level objects.
  /// </summary>
  private int                _starRating;

  public Level(WorldsEnum aWorld, LevelStylesEnum aStyle, int aStarPotential, TutorialsEnum aTutorial, HazardButtonData[] aHazards, int aStarRating)
  {
    _world         = aWorld;
    _style         = aStyle;
    _starPotential = aStarPotential;
    _tutorial      = aTutorial;
    _hazards       = aHazards;
    _starRating    = aStarRating;
  }

  public WorldsEnum GetWorld()
  {
    return _world;
  }

  public LevelStylesEnum GetStyle()
  {
    return _style;
  }

  public int GetStarPotential()
  {
    return _starPotential;
  }

  public TutorialsEnum GetTutorial()
  {
    return _tutorial;
  }

  public HazardButtonData[] GetHazards()
  {
    return _hazards;
  }

  public int GetStarRating()
  {
    return _starRating;
  }
}
