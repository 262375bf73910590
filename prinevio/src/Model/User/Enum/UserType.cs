/*
 * Account types with explicit numeric values, where zero means unknown.
 */
namespace prinevio.Sources.Model.User.Enum
{
    public enum UserType
    {
        UNKNOWN = 0,

        DE_REGISTERED = 1,
        DE_DRAFT_NOT_SENT = 2,
        DE_DRAFT_SENT = 3,
        DE_REMOVED = 4,
        DE_REMOVED_DRAFT_NOT_SENT = 5,
        DE_REMOVED_DRAFT_SENT = 6,
        CANDIDATE_ONLY = 7,
        CANDIDATE_DRAFT_NOT_SENT = 8,
        CANDIDATE_DRAFT_SENT = 9,
        BADLY_LOGGED = 10,
        BADLY_LOGGED_DE_IN_TRANSFER = 11,

        /// <summary>
        /// Each Mayotte value is the matching value from 1 to 6 plus 11; for example,
        /// DE_MAYOTTE_REMOVED is 15 and DE_REMOVED is 4.
        /// </summary>
        DE_MAYOTTE_REGISTERED = 12,
        DE_MAYOTTE_DRAFT_NOT_SENT = 13,
        DE_MAYOTTE_DRAFT_SENT = 14,
        DE_MAYOTTE_REMOVED = 15,
        DE_MAYOTTE_REMOVED_DRAFT_NOT_SENT = 16,
        DE_MAYOTTE_REMOVED_DRAFT_SENT = 17
    }
}
