using prinevio.Sources.Model.User.Constants;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Model.User
{
/// <summary>
/// Contains inforamtions about the logged user. Due to the complexity of the user datas managed by the back end systems
/// the idea is t hat this class will wrap datas exposing only the usefull information in the right data type
/// </summary>
    public class PeUserInfo
    {

        /// <summary>
        /// User type
        /// </summary>
        public UserType UserType { get; set; }

        /// <summary>
        /// This is the "typology code" of the user. This code is usefull for Gold BI Connector 
        /// </summary>
        public string TypologyCode { get; set; }

        /// <summary>
        /// This is the "typology label" of the user. This label is usefull for Gold BI Connector 
        /// </summary>
        public string TypologyLabel { get; set; }

        /// <summary>
        /// The user daily category. Often "FIC" (which means "permanent agent"), to be binded with "IndemnifyCategory" to have the
        /// full diagnostic
        /// </summary>
        public UserCategory UserCategory { get; set; }

        /// <summary>
        /// The requiered or effective radiation date
        /// </summary>
        public System.DateTime RadiationDate { get; set; }

        /// <summary>
        /// The registration date
        /// </summary>
        public System.DateTime RegistrationDate { get; set; }

        /// <summary>
        /// The date for drafting admin high limit
        /// </summary>
        public System.DateTime DraftDeadlineDate { get; set; }

        /// <summary>
        /// The gender of the user
        /// </summary>
        public Gender Civility { get; set; }

        public string Name { get; set; }

        public string FirstName { get; set; }
        public System.DateTime Birthdate { get; set; }

        /// <summary>
        /// This is the eligibility value of an user for enriche actualisation. This value should changed as a calculated value
        /// but the back office does not allow us to do that. It is no an iisue as long as this value is set correctly
        /// </summary>
        public bool IsEligibleToEnrichedActualization { get; set; }

        /// <summary>
        /// This is the eligibility value of an user for daclight process
        /// </summary>
        public bool IsEligibleToDacLight { get; set; }

        /// <summary>
        /// If true indicate that the user is a VP
        /// </summary>
        public bool IsPeriodicShowbizWorker { get; set; }

        /// <summary>
        /// Copied as is from the phone-service login; no range is enforced here.
        /// </summary>
        public int IndemnifyCategory { get; set; }

        public string Rsin { get; set; }

        public string AssedicCode { get; set; }

        /// <summary>
        /// THe unique user identifier in the applicationq. THis is a internal information and not the same uniqueId as in the
        /// backend services. This value is "Rsin#DoD" and is used to prevent a user to have access to an other user datas after
        /// login out and in
        /// </summary>
        public string UniqueId { get; set; }

        /// <summary>
        /// Check if a user is a DE, radiate or not
        /// </summary>
        /// <returns></returns>
        public bool IsRegisteredUser()
        {
            // Membership is checked against a fixed list, so a new registered or
            // Mayotte-registered type must be added there too or this returns false for it.
            return UserConstants.DE_REGISTERED_USER_TYPE.Contains(UserType);
        }

        public bool IsRemovedUser()
        {
            // Removed users are the "RAD" types; a badly logged type is in none of these lists, so
            // every Is... check returns false for it.
            return UserConstants.DE_REMOVED_USER_TYPE.Contains(UserType);
        }

        public bool IsCandidate()
        {
            // Candidate types cover only the "C1" to "C3" codes; "C4" maps to a badly logged type
            // and is not a candidate here.
            return UserConstants.CANDIDATE_USER_TYPE.Contains(UserType);
        }

        public bool IsFromMayotte()
        {
            // A Mayotte user is also registered or removed, so this can be true together with
            // IsRegisteredUser or IsRemovedUser.
            return UserConstants.MAYOTTE_USER_TYPE.Contains(UserType);
        }

        /// <summary>
        /// Check if the user is of type female
        /// </summary>
        /// <returns></returns>
        public bool IsAFemale()
        {
            // An unknown civility returns false, the same as male.
            return Civility.Equals(Gender.FEMALE);
        }
    }
}
