/*
 * Resolves a service from the Autofac context when it is registered, and otherwise calls the
 * supplied factory, which runs only in that fallback case.
 */
using System;
using Autofac;

namespace SeldeTo.Rating.Autofac
{
    public static class ContainerExtensions
    {
        public static T ResolveOrElse<T>(this IComponentContext c, Func<T> defaultValue)
        {
            if (c.IsRegistered<T>())
            {
                return c.Resolve<T>();
            }
            else
            {
                return defaultValue();
            }
        }
    }
}
