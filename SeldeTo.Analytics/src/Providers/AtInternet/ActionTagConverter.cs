/*
 * Maps the library's own ActionTagType onto the tracking library's TagActionType, one value per
 * case.
 */
using System;
using NormeZo.Atinternet;
using TagActionType=NormeZo.Atinternet.TagActionType;

namespace SeldeTo.Analytics.Providers.AtInternet
{
    public static class ActionTagConverter
    {
        public static TagActionType Convert(ActionTagType actionType)
        {
            switch(actionType)
            {
                case ActionTagType.None:
                    return TagActionType.None;
                case ActionTagType.Action:
                    return TagActionType.Action;
                case ActionTagType.Download:
                    return TagActionType.Download;
                case ActionTagType.Exit:
                    return TagActionType.Exit;
                // Flash has no counterpart of its own and is sent as Navigation.
                case ActionTagType.Flash:
                    return TagActionType.Navigation;
                case ActionTagType.Navigation:
                    return TagActionType.Navigation;
            }
            // Reached only by a value outside the listed members, for example an integer cast to
            // ActionTagType.
            throw new ArgumentException("Unknown ActionType : " + actionType);
        }

    }
}
