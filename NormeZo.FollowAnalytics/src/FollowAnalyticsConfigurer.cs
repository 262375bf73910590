/*
 * Fluent builder, shared as a lazily created singleton, that collects the Android context, app
 * key, verbose flag and background session timeout, then starts the SDK. Callers chain the setters
 * on Instance and finish with Configure, which reads the fields at the moment it is called, so
 * setters applied afterwards have no effect on that initialisation. The stored context is later
 * read by the push messaging service when it processes Firebase messages.
 */
using System;
using System.Threading;
using Android.Content;

namespace NormeZo.FollowAnalytics
{
    public class FollowAnalyticsConfigurer
    {
        private string _appKey;
        /// <summary>
        /// Used when MaxBackgroundSessionTimeout is never called.
        /// </summary>
        private int _maxBackgroundSessionTimeout = 1800;
        private bool _verboseLoggingEnabled;

        public Context AppContext => _appContext;

        public static FollowAnalyticsConfigurer Instance => _lazyInstance.Value;

        private static readonly Lazy<FollowAnalyticsConfigurer> _lazyInstance = new Lazy<FollowAnalyticsConfigurer>(
            () => new FollowAnalyticsConfigurer(), LazyThreadSafetyMode.PublicationOnly);

        private Context _appContext;

        /// <summary>
        /// Each setter returns this so calls chain, e.g.
        /// Instance.Context(ctx).AppKey(key).Configure().
        /// </summary>
        public FollowAnalyticsConfigurer Context(Context value)
        {
            _appContext = value;
            return this;
        }

        public FollowAnalyticsConfigurer AppKey(string value)
        {
            _appKey = value;
            return this;
        }

        public FollowAnalyticsConfigurer VerboseLoggingEnabled(bool value)
        {
            _verboseLoggingEnabled = value;
            return this;
        }
        public FollowAnalyticsConfigurer MaxBackgroundSessionTimeout(int value)
        {
            _maxBackgroundSessionTimeout = value;
            return this;
        }


        public void Configure()
        {
            // Only the context is required; the other fields go to the configuration as they
            // stand, defaults included.
            if (_appContext == null)
            {
                throw new NullReferenceException("The Application Context should not be null.");
            }

            FollowAnalyticsSDK.FollowAnalytics.Configuration configuration =
                new FollowAnalyticsConfiguration(_appKey, _verboseLoggingEnabled, _maxBackgroundSessionTimeout);

            FollowAnalyticsSDK.FollowAnalytics.Android.Init(_appContext, configuration);
        }
    }
}
