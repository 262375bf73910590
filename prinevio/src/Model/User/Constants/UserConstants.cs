using System.Collections.Immutable;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Model.User.Constants
{
    /// <summary>
    /// This class contains all the constant from <see cref="User"/> classes
    /// </summary>
    public static class UserConstants
    {
        /// <summary>
        /// Must match the "DE1" key of UserTypeMapper, which maps to DE_REGISTERED.
        /// </summary>
        public const string USER_TYPOLOGY_DE_REGISTERED = "DE1";

        /// <summary>
        /// Immutable list of <see cref="UserType"/> fro registered users
        /// </summary>
        public static readonly ImmutableList<UserType> DE_REGISTERED_USER_TYPE = ImmutableList.Create(
            UserType.DE_REGISTERED,
            UserType.DE_DRAFT_SENT,
            UserType.DE_DRAFT_NOT_SENT,
            UserType.DE_MAYOTTE_REGISTERED,
            UserType.DE_MAYOTTE_DRAFT_SENT,
            UserType.DE_MAYOTTE_DRAFT_NOT_SENT
        );

        /// <summary>
        /// Immutable list of <see cref="UserType"/> for removed users
        /// </summary>
        public static readonly ImmutableList<UserType> DE_REMOVED_USER_TYPE = ImmutableList.Create(
            UserType.DE_REMOVED,
            UserType.DE_REMOVED_DRAFT_NOT_SENT,
            UserType.DE_REMOVED_DRAFT_SENT,
            UserType.DE_MAYOTTE_REMOVED,
            UserType.DE_MAYOTTE_REMOVED_DRAFT_NOT_SENT,
            UserType.DE_MAYOTTE_REMOVED_DRAFT_SENT
        );

        /// <summary>
        /// Immutable list of <see cref="UserType"/> for candidate users
        /// </summary>
        public static readonly ImmutableList<UserType> CANDIDATE_USER_TYPE = ImmutableList.Create(
            UserType.CANDIDATE_ONLY,
            UserType.CANDIDATE_DRAFT_NOT_SENT,
            UserType.CANDIDATE_DRAFT_SENT
        );

        /// <summary>
        /// Immutable list of<see cref="UserType"/> for users from Mayotte
        /// </summary>
        public static readonly ImmutableList<UserType> MAYOTTE_USER_TYPE = ImmutableList.Create(
            UserType.DE_MAYOTTE_REGISTERED,
            UserType.DE_MAYOTTE_DRAFT_SENT,
            UserType.DE_MAYOTTE_DRAFT_NOT_SENT,
            UserType.DE_MAYOTTE_REMOVED,
            UserType.DE_MAYOTTE_REMOVED_DRAFT_NOT_SENT,
            UserType.DE_MAYOTTE_REMOVED_DRAFT_SENT
        );
    }
}
