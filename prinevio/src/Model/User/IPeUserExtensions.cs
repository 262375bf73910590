/*
 * Extension helpers on IPeUser: one builds a display name from the user's info, and the others
 * read the status-update state in StatusInfo to decide whether the declaration can be modified, is
 * open, or cannot be consulted.
 */
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Services.Situations.Dto;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Model.User
{
    public static class IPeUserExtensions
    {
        public static string GetFullName(this IPeUser user)
        {
            // The first name comes before the name, joined by a single space; a null user or
            // UserInfo only gives null parts to Join.
            return new string[]
            {
                user?.UserInfo?.FirstName,
                user?.UserInfo?.Name
            }.Join(" ");
        }

        public static bool CanModifyDeclaration(this IPeUser user)
        {
            return user.StatusInfo.StatusUpdateState == StatusUpdateState.UPDATE;
        }

        public static bool HasStatusUpdateStateOpen(this IPeUser user)
        {
            return user.StatusInfo.StatusUpdateState == StatusUpdateState.OPEN;
        }

        public static bool CannotConsultStatusUpdate(this IPeUser user)
        {
            return user.StatusInfo.StatusUpdateState == StatusUpdateState.CLOSE ||
                   user.StatusInfo.StatusUpdateState == StatusUpdateState.IMPOSSIBLE ||
                   user.StatusInfo.StatusUpdateState == StatusUpdateState.UNKNOW;
        }
    }
}
