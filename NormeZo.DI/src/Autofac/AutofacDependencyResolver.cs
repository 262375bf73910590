/*
 * Adapts an Autofac container to IDependencyResolver by passing Resolve and IsRegistered straight
 * to the container given to the constructor.
 */
using Autofac;

namespace NormeZo.DI.Autofac
{
  public class AutofacDependencyResolver : IDependencyResolver
  {
    readonly IContainer _container;

    public AutofacDependencyResolver(IContainer container)
    {
      _container = container;
    }

    public T Resolve<T>()
    {
      return _container.Resolve<T>();
    }

    public bool IsRegistered<T>()
    {
      return _container.IsRegistered<T>();
    }
  }
}
