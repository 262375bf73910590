/*
 * Registers the shared CrossLocalytics.Localytics service with Autofac as a single auto-activated
 * instance and applies SessionTimeout to it when the container is built.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Core;

namespace NormeZo.CrossLocalytics.Autofac
{
	public class CrossLocalyticsModule : Module
	{
		/// <summary>
		/// Write-only, defaulting to 15, and handed to SetSessionTimeoutInterval during activation.
		/// </summary>
		public long SessionTimeout { private get; set; } = 15;

		protected override void Load(ContainerBuilder builder)
		{
			base.Load (builder);

			builder.RegisterInstance(CrossLocalytics.Localytics)
				   .As<ILocalyticsService>()
				   .OnActivating(h =>
				   {
					   h.Instance.SetSessionTimeoutInterval(SessionTimeout);
				   }).AutoActivate()
				   .SingleInstance();
		}
	}
}
