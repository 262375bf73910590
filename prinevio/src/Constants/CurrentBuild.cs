/*
 * True when the configured environment name ends in "prod" under current-culture rules; a name
 * ending "preprod" also counts.
 */
using System;
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Constants
{
    public static class CurrentBuild
    {
        public static bool IsProdBuild
        {
            get
            {
                return EnvironmentConstants.ENVIRONMENT_NAME.EndsWith("prod", StringComparison.CurrentCulture);
            }
        }
    }
}
