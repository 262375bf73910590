/*
 * Implements IDependencyResolver over the shared MVVM Light SimpleIoc default container; it holds
 * no state, so every instance sees the same registrations.
 */
using NormeZo.DI;

namespace NormeZo.DI.MvvmLight
{
  public class SimpleIocDependencyResolver : IDependencyResolver
  {
    public SimpleIocDependencyResolver()
    {
    }

    public T Resolve<T>()
    {
      return GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<T>();
    }

    public bool IsRegistered<T>()
    {
      return GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.IsRegistered<T>();
    }
  }
}
