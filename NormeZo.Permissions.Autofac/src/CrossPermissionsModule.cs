/*
 * Registers permission-related services in an Autofac container, choosing the groups from a flags
 * value. Unless the value is None, Load first adds the shared utility and popup singletons. For
 * each flag that is set, it then registers a ready-made plugin or platform instance together with
 * the service type resolved on top of it. Last, it adds the supplied config if there is one. Both
 * properties are read only inside Load, so they must be set before the container is built.
 */
using System;
using Autofac;
using Plugin.Permissions;
using NormeZo.Permissions.Abstractions;
using NormeZo.Permissions.Config;
using NormeZo.Permissions.Location;
using NormeZo.Permissions.Push;
using NormeZo.Permissions.Utils;

namespace NormeZo.Permissions.Autofac
{
    public class CrossPermissionsModule : Module
    {
        public IPermissionConfig PermissionConfig { get; set; }

        /// <summary>
        /// Defaults to All, so a module created without setting this registers every group.
        /// </summary>
        public CrossPermissionsModuleConfigurations Configuration { get; set; } = CrossPermissionsModuleConfigurations.All;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Any nonzero combination, even a single flag, brings in the shared utility and popup
            // services.
            if (Configuration != CrossPermissionsModuleConfigurations.None)
            {
                builder.RegisterType<DevicePermissionsUtilsService>().As<IDevicePermissionsUtilsService>().SingleInstance();
                builder.RegisterType<DevicePermissionsDisplayPopupService>().As<IDevicePermissionsDisplayPopupService>().SingleInstance();
            }

            if (Configuration.HasFlag(CrossPermissionsModuleConfigurations.Permissions))
            {
                // The existing CrossPermissions.Current object is registered as-is, so the
                // container hands out that instance instead of constructing one.
                builder.RegisterInstance(CrossPermissions.Current).As<Plugin.Permissions.Abstractions.IPermissions>().SingleInstance();
                builder.RegisterType<FluentPermissionsService>().As<IFluentPermissionsService>().SingleInstance();
            }

            if (Configuration.HasFlag(CrossPermissionsModuleConfigurations.Push))
            {
                builder.RegisterInstance(CrossPermissionsService.PlatformPushPermissionService).As<IPlatformPushPermissionService>().SingleInstance();
                builder.RegisterType<PushPermissionService>().As<IPushPermissionService>().SingleInstance();
            }

            if (Configuration.HasFlag(CrossPermissionsModuleConfigurations.Location))
            {
                builder.RegisterInstance(CrossPermissionsService.PlatformLocationPermissionService).As<IPlatformLocationPermissionService>().SingleInstance();
                builder.RegisterType<LocationPermissionService>().As<ILocationPermissionService>().SingleInstance();
            }

            // When no config was assigned, this module makes no IPermissionConfig registration at
            // all.
            if (PermissionConfig != null)
            {
                builder.RegisterInstance(PermissionConfig).As<IPermissionConfig>().SingleInstance();
            }
        }
    }

    [Flags]
    public enum CrossPermissionsModuleConfigurations
    {
        None = 0,
        /// <summary>
        /// Values start at bit 1, leaving 1 unused; All is 2 | 4 | 8 = 14.
        /// </summary>
        Permissions = 1 << 1,
        Push = 1 << 2,
        Location = 1 << 3,
        All = Permissions | Push | Location
    }
}
