/*
 * Registry that maps page keys to a feature value of type T; Register fills it and
 * GetFeatureForPage reads it.
 */
using System;
using System.Collections.Generic;

namespace SeldeTo.Core.Services.FeaturesPages
{
    public class FeaturesPagesService<T> : IFeaturesPagesService<T>
    {
        private Serilog.ILogger Logger = Serilog.Log.ForContext<FeaturesPagesService<T> >();

        public const string ALREADY_REGISTERED_ERROR_MESSAGE = "PageKey {0} is already registered for FeaturesPages.Register.";
        public const string CANNOT_BE_NULL_OR_EMPTY_ERROR_MESSAGE = "PageKey cannot be null or empty for FeaturesPages.Register";

        private readonly Dictionary<string, T> _featuresPages = new Dictionary<string, T>();

        public void Register(string pageKey, T feature)
        {
            // Only null and empty keys are rejected here; GetFeatureForPage also treats
            // whitespace-only keys as missing.
            if (pageKey == null || pageKey.Length <= 0)
            {
                Logger.Error(CANNOT_BE_NULL_OR_EMPTY_ERROR_MESSAGE);
                throw new InvalidOperationException(CANNOT_BE_NULL_OR_EMPTY_ERROR_MESSAGE);
            }

            // Each key can be registered once; registering it again logs and throws rather than
            // replacing the value.
            if (_featuresPages.ContainsKey(pageKey))
            {
                Logger.Error("{0}", string.Format(ALREADY_REGISTERED_ERROR_MESSAGE, pageKey));
                throw new InvalidOperationException(string.Format(ALREADY_REGISTERED_ERROR_MESSAGE, pageKey));
            }

            _featuresPages.Add(pageKey, feature);
            Logger.Debug<string, T>("Register FeaturesPages : pageKey:{0}, feature:{1}", pageKey, feature);
        }


        public T GetFeatureForPage(string pageKey)
        {
            // Missing, null or whitespace keys return default(T), which is null for reference
            // types, instead of throwing.
            return string.IsNullOrWhiteSpace(pageKey) || !_featuresPages.ContainsKey(pageKey) ? default(T) : _featuresPages[pageKey];
        }
    }
}
