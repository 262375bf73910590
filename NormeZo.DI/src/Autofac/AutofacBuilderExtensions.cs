/*
 * Extension methods that attach a callback to the first registration Autofac finds for service T,
 * so that code runs as that component is being activated or once it has been activated.
 */
using System;
using System.Linq;
using Autofac;
using Autofac.Core;

namespace NormeZo.DI.Autofac
{
	public static class AutofacBuilderExtensions
	{
		/// <summary>
		/// Allows an application or test to execute custom code after a component 
		/// has been activated.
		/// </summary>
		public static void OnTypeActivated<T>(this ContainerBuilder builder, Action<T> action)
		{
			builder.OnRegistration<T>(reg => 
				reg.Activated += (sender, e) => action((T)e.Instance));
		}

		public static void OnTypeActivating<T>(this ContainerBuilder builder, Action<T> action)
		{
			builder.OnRegistration<T>(reg =>
				reg.Activating += (sender, e) => action((T)e.Instance));
		}

		public static void OnRegistration<T>(this ContainerBuilder builder, Action<IComponentRegistration> action)
		{
			builder.RegisterCallback(
				x =>
				{
					// This runs while the container is built. First() throws if T has no
					// registration, and when T has several registrations only the first gets the
					// handler.
					IComponentRegistration reg = x.RegistrationsFor(
						new TypedService(typeof(T))).First();
					action(reg);
				});
		}
	}
}
