/*
 * Pairs HTTP header names with their values. The auth token and environment values come from
 * EnvironmentConstants, while the OS and User-Agent entries hold only a header name.
 */
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Constants
{
    public static class BrasabexConstants
    {
        public static readonly string HTTP_HEADER_AUTH_TOKEN_KEY = "authToken";
        public static readonly string HTTP_HEADER_AUTH_TOKEN_VALUE = EnvironmentConstants.HTTP_HEADER_AUTH_TOKEN_VALUE;

        public static readonly string HTTP_HEADER_ENVIRONMENT_KEY = "environment";
        public static readonly string HTTP_HEADER_ENVIRONMENT_VALUE = EnvironmentConstants.HTTP_HEADER_ENVIRONMENT_VALUE;

        public static readonly string HTTP_HEADER_APPLICATION_KEY = "application";
        public static readonly string HTTP_HEADER_APPLICATION_VALUE = "PrineVio";

        public static readonly string HTTP_HEADER_OS_KEY = "OS";

        public static readonly string USER_AGENT_HEADER_KEY = "User-Agent";
    }
}
