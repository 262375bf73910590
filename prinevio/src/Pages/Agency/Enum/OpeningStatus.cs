/*
 * Agency opening state; Open is zero, then OpenRdv is 1 and Close is 2.
 */
namespace prinevio.Sources.Pages.Agency.Enum
{
    public enum OpeningStatus
    {
        Open = 0,
        OpenRdv,
        Close
    }
}
