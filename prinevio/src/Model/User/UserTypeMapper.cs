/*
 * Converts backend typology code strings into UserType values by handing a fixed lookup table to
 * the Mapper base class.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.User.Enum;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Model.User
{
    public class UserTypeMapper : Mapper<string, UserType>
    {
        /// <summary>
        /// Several codes share one value: DE1 and DE4 both give DE_REGISTERED, RAD4 and RAD10 both
        /// give DE_MAYOTTE_REMOVED, and DE7, DE9, RAD7 and C4 all give BADLY_LOGGED. The table uses
        /// the default string comparer, so keys match exactly and case-sensitively.
        /// </summary>
        private static readonly Dictionary<string, UserType> _typeMapping =
            new Dictionary<string, UserType>()
            {
                { "DE1", UserType.DE_REGISTERED },
                { "DE2", UserType.DE_DRAFT_NOT_SENT },
                { "DE3", UserType.DE_DRAFT_SENT },
                { "DE4", UserType.DE_REGISTERED },
                { "DE5", UserType.DE_DRAFT_NOT_SENT },
                { "DE6", UserType.DE_DRAFT_SENT },
                { "DE7", UserType.BADLY_LOGGED },
                { "DE8", UserType.BADLY_LOGGED_DE_IN_TRANSFER },
                { "DE9", UserType.BADLY_LOGGED },
                { "DE10", UserType.DE_MAYOTTE_REGISTERED },
                { "DE20", UserType.DE_MAYOTTE_DRAFT_NOT_SENT },
                { "DE30", UserType.DE_MAYOTTE_DRAFT_SENT },
                { "RAD1", UserType.DE_REMOVED },
                { "RAD2", UserType.DE_REMOVED_DRAFT_NOT_SENT },
                { "RAD3", UserType.DE_REMOVED_DRAFT_SENT },
                { "RAD4", UserType.DE_MAYOTTE_REMOVED },
                { "RAD5", UserType.DE_MAYOTTE_REMOVED_DRAFT_NOT_SENT },
                { "RAD6", UserType.DE_MAYOTTE_REMOVED_DRAFT_SENT },
                { "RAD7", UserType.BADLY_LOGGED },
                { "RAD10", UserType.DE_MAYOTTE_REMOVED },
                { "RAD20", UserType.DE_MAYOTTE_REMOVED_DRAFT_NOT_SENT },
                { "RAD30", UserType.DE_MAYOTTE_REMOVED_DRAFT_SENT },
                { "C1", UserType.CANDIDATE_ONLY },
                { "C2", UserType.CANDIDATE_DRAFT_NOT_SENT },
                { "C3", UserType.CANDIDATE_DRAFT_SENT },
                { "C4", UserType.BADLY_LOGGED },
            };

        /// <summary>
        /// Every instance passes the same static dictionary, so the table is built once and shared
        /// by all mappers.
        /// </summary>
        public UserTypeMapper() : base(_typeMapping)
        {

        }
    }
}
