/*
 * Hands out one push and one location permission service for the whole process, each built the
 * first time its property is read and returned on every later read.
 */
using System;
using System.Threading;
using NormeZo.Permissions.Abstractions;
using NormeZo.Permissions.Location;
using NormeZo.Permissions.Push;

namespace NormeZo.Permissions
{
    /// <summary>
    /// Platform permission services; each is created on first use and then shared.
    /// </summary>
    public static class CrossPermissionsService
    {
        /// <summary>
        /// PublicationOnly lets threads that race here each run the factory, but only the first
        /// instance to finish is stored, and every caller gets that one.
        /// </summary>
        private static readonly Lazy<IPlatformPushPermissionService> _platformPushPermissionService = new Lazy<IPlatformPushPermissionService>(() => new PlatformPushPermissionService(), LazyThreadSafetyMode.PublicationOnly);
        private static readonly Lazy<IPlatformLocationPermissionService> _platformLocationPermissionService = new Lazy<IPlatformLocationPermissionService>(() => new PlatformLocationPermissionService(), LazyThreadSafetyMode.PublicationOnly);

        public static IPlatformPushPermissionService PlatformPushPermissionService => _platformPushPermissionService.Value;

        public static IPlatformLocationPermissionService PlatformLocationPermissionService => _platformLocationPermissionService.Value;
    }
}
