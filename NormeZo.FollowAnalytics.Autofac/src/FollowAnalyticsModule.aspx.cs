/*
 * Registers the FollowAnalytics analytics and push instances and a push notification manager as
 * container singletons, resolved through their interfaces.
 */
using Autofac;

namespace NormeZo.FollowAnalytics.Autofac
{
    public class FollowAnalyticsModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);

			builder.RegisterInstance(FollowAnalytics.Analytics)
			       .As<IAnalyticsService>()
			       .AutoActivate()
			       .SingleInstance();

			builder.RegisterInstance(FollowAnalytics.Push)
			       .As<IPushService>()
			       .AutoActivate()
			       .SingleInstance();

			// Built on first resolve, then that one manager is shared by every consumer.
			builder.RegisterType<PushNotificationManager>()
				.As<IPushNotificationManager>()
				.SingleInstance();
		}
	}
}
