/*
 * A contract, independent of any container, for resolving a service or checking its registration.
 */
namespace NormeZo.DI
{
  public interface IDependencyResolver
  {
    T Resolve<T>();

    bool IsRegistered<T>();
  }
}
