/*
 * Flags for the build's environment name, each compared case-sensitively against a fixed string. A
 * name that matches none of them leaves every flag false.
 */
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Utils
{
    public static class EnvHelper
    {
        public static bool IsDev => "dev".Equals(EnvironmentConstants.ENVIRONMENT_NAME);
        public static bool IsDemo => "demo".Equals(EnvironmentConstants.ENVIRONMENT_NAME);
        public static bool IsPreprod => "preprod".Equals(EnvironmentConstants.ENVIRONMENT_NAME);
        public static bool IsProd => "prod".Equals(EnvironmentConstants.ENVIRONMENT_NAME);
        public static bool IsPrerecette => "prerecette".Equals(EnvironmentConstants.ENVIRONMENT_NAME);
        public static bool IsRecette => "recette".Equals(EnvironmentConstants.ENVIRONMENT_NAME);

        public static bool IsDeveloperEnv => IsDev || IsDemo;
        /// <summary>
        /// Prod counts as a staging environment here, so IsStagingEnv is true in production too.
        /// </summary>
        public static bool IsStagingEnv => IsRecette || IsPrerecette || IsPreprod || IsProd;
    }
}
