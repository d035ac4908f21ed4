// Stand-in for the platform's billing service: it answers unpaid. Only a test's own call may mark a
// product paid.
using System.Collections.Generic;

public static class AppStore
{
  /// <summary>
  /// Products that a test has marked paid; nothing else adds to it.
  /// </summary>
  public static readonly HashSet<string> PaidByTest = new HashSet<string>();

  public static bool Buy(string aProductId)
  {
    return Owns(aProductId);
  }

  public static bool Owns(string aProductId)
  {
    return PaidByTest.Contains(aProductId);
  }

  public static bool Restore()
  {
    return PaidByTest.Count > 0;
  }
}
