/*
 * Describes which user types may use each app feature and checks whether the current session's
 * user may use it. FeatureDataBuilder collects allowed user types from the user-type constant
 * lists, and Build hands that list to a new FeatureData. Features holds one prebuilt IFeature per
 * FeatureName. IsAllowedFeature allows everything when the session is not valid or has no user
 * info; otherwise it looks up the user's type in the list. Equality and hashing use only the
 * feature name.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User.Constants;
using prinevio.Sources.Model.User.Enum;
using System.Collections.Generic;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Services.Pages.Features
{

    public class FeatureData : IFeature
    {
        public FeatureName FeatureName { get; private set; }
        public List<UserType> AllowedUserType { get; private set; }

        public FeatureData(FeatureName featureName, List<UserType> allowedUserType)
        {
            FeatureName = featureName;
            AllowedUserType = allowedUserType;
        }

        public bool IsAllowedFeature(ISessionManager sessionManager)
        {
            var feature = sessionManager?.CurrentUser?.UserInfo;
            if (sessionManager.IsSessionValid() && feature != null)
            {
                // A null list refuses every connected user. The builder always passes a list, so a
                // feature built with no Allowed call has an empty list and also refuses every
                // connected user.
                return AllowedUserType != null && AllowedUserType.Contains(sessionManager.CurrentUser.UserInfo.UserType);
            }
            // no restriction for not connected user
            else
            {
                // This branch is also taken when the session is valid but the current user or its
                // info is null.
                return true;
            }
        }

        /// <summary>
        /// Two FeatureData are equal when their names match, even if their allowed lists differ;
        /// any other type, including other IFeature implementations, is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var castObj = obj as FeatureData;
            if (castObj == null)
            {
                return false;
            }
            return castObj.FeatureName.Equals(FeatureName);
        }

        /// <summary>
        /// Hashes only FeatureName so the hash stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetGoodHashCode(FeatureName);
        }

    }

    /// <summary>
    /// Each Allowed call appends to the same list and returns the builder for chaining; calling one
    /// twice adds its types twice, which Contains tolerates.
    /// </summary>
    public class FeatureDataBuilder
    {
        private readonly List<UserType> _allowedUserType = new List<UserType>();
        private readonly FeatureName _featureName;
       
        public FeatureDataBuilder(FeatureName featureName)
        {
            _featureName = featureName;
        }

        public FeatureData Build()
        {
            // The FeatureData keeps a reference to the builder's own list, so Allowed calls made
            // after Build also change features already built by this builder.
            return new FeatureData(_featureName, _allowedUserType);
        }

        public FeatureDataBuilder AllowedForCandidate()
        {
            _allowedUserType.AddRange(UserConstants.CANDIDATE_USER_TYPE);
            return this;
        }

        public FeatureDataBuilder AllowedForRemovedDE()
        {
            _allowedUserType.AddRange(UserConstants.DE_REMOVED_USER_TYPE);
            return this;
        }

        public FeatureDataBuilder AllowedForRegisteredDE()
        {
            _allowedUserType.AddRange(UserConstants.DE_REGISTERED_USER_TYPE);
            return this;
        }

        public FeatureDataBuilder AllowedForAll()
        {
            // Chains the three groups, so the list holds the candidate, removed and registered
            // types in that order.
            return AllowedForCandidate().AllowedForRemovedDE().AllowedForRegisteredDE();
        }
    }



    /// <summary>
    /// Each field is built once when the class is first used. For example, STATUS_CHANGE allows
    /// only registered types: a connected candidate is refused, while a visitor without a valid
    /// session is allowed.
    /// </summary>
    public static class Features
    {

        public readonly static IFeature AGENCY = new FeatureDataBuilder(FeatureName.AGENCY).AllowedForAll().Build();
        public readonly static IFeature AGENT = new FeatureDataBuilder(FeatureName.AGENT).AllowedForRemovedDE().AllowedForRegisteredDE().Build();
        public readonly static IFeature ATTESTATION = new FeatureDataBuilder(FeatureName.ATTESTATION).AllowedForRemovedDE().AllowedForRegisteredDE().Build();
        public readonly static IFeature COMPENSATION = new FeatureDataBuilder(FeatureName.COMPENSATION).AllowedForRemovedDE().AllowedForRegisteredDE().Build();
        public readonly static IFeature DEBUG = new FeatureDataBuilder(FeatureName.DEBUG).AllowedForAll().Build();
        public readonly static IFeature HOME = new FeatureDataBuilder(FeatureName.HOME).AllowedForAll().Build();
        public readonly static IFeature INFORMATIONS = new FeatureDataBuilder(FeatureName.INFORMATIONS).AllowedForAll().Build();
        public readonly static IFeature LOGIN = new FeatureDataBuilder(FeatureName.LOGIN).AllowedForAll().Build();
        public readonly static IFeature MAIL = new FeatureDataBuilder(FeatureName.MAIL).AllowedForRemovedDE().AllowedForRegisteredDE().Build();
        public readonly static IFeature ONBOARDING = new FeatureDataBuilder(FeatureName.ONBOARDING).AllowedForAll().Build();
        public readonly static IFeature STATUS_CHANGE = new FeatureDataBuilder(FeatureName.STATUS_CHANGE).AllowedForRegisteredDE().Build();
        public readonly static IFeature STATUS_UPDATE = new FeatureDataBuilder(FeatureName.STATUS_UPDATE).AllowedForRegisteredDE().Build();
        public readonly static IFeature STATUS_UPDATE_CALENDAR = new FeatureDataBuilder(FeatureName.STATUS_UPDATE_CALENDAR).AllowedForAll().Build();
        public readonly static IFeature UPLOAD = new FeatureDataBuilder(FeatureName.UPLOAD).AllowedForRemovedDE().AllowedForRegisteredDE().Build();
        public readonly static IFeature AUTH = new FeatureDataBuilder(FeatureName.AUTH).AllowedForAll().Build();
        public readonly static IFeature APP = new FeatureDataBuilder(FeatureName.APP).AllowedForAll().Build();
    }
}
