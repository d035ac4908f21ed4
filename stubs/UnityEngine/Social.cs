// Stand-in for the platform's sign-in and achievements service (UnityEngine.Social): there is no
// account here, so sign-in always fails.
using System;

namespace UnityEngine
{
  public static class Social
  {
    public static readonly LocalUser localUser = new LocalUser();

    public static void ShowAchievementsUI()
    {
      Debug.Log("The achievements screen opened.");
    }
  }

  public class LocalUser
  {
    public void Authenticate(Action<bool> aCallback)
    {
      aCallback(false);
    }
  }
}
