/*
 * Two-valued outcome returned by the push registration request methods.
 */
using System;

namespace NormeZo.Permissions.Push.Enum
{
    public enum PushRegistrationResult
    {
        Succeed,
        Failed
    }
}
