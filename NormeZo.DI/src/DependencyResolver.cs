/*
 * Holds the process-wide resolver; Current stays null until SetResolver is called.
 */
namespace NormeZo.DI
{
  public static class DependencyResolver
  {
    public static IDependencyResolver Current { get; private set; }

    public static void SetResolver(IDependencyResolver instance)
    {
      Current = instance;
    }
  }
}
