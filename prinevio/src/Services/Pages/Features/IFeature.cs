/*
 * Describes a feature by its name and the user types allowed to use it, with a check made against
 * the session manager.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Services.Pages.Features
{
    public interface IFeature
    {
        FeatureName FeatureName { get; }
        List<UserType> AllowedUserType { get; }
        bool IsAllowedFeature(ISessionManager sessionManager);
    }
}
