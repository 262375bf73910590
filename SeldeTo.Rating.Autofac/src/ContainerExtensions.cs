/*
 * Resolves a registered service from Autofac, calling the fallback factory only when it is
 * unregistered.
 */
using System;
using Autofac;

namespace SeldeTo.Rating.Autofac
{
    public static class ContainerExtensions
    {
        public static T ResolveOrElse<T>(this IComponentContext c, Func<T> defaultValue)
        {
            return c.IsRegistered<T>() ? c.Resolve<T>() : defaultValue();
        }
    }
}
