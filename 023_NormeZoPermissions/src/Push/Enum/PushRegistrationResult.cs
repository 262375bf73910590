using System;

namespace NormeZo.Permissions.Push.Enum
{
    /// <summary>
    /// Success, or a failure: Failed when the user declines the settings, Denied when left off there.
    /// </summary>
    public enum PushRegistrationResult
    {
        Success,
        Failed,
        Denied
    }
}
