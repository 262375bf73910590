/*
 * Popup outcomes: Cancelled is -1 and Button1 is 0, so Button2 follows implicitly as 1.
 */
namespace prinevio.Sources.Pages.Popups
{
    public enum PopupResult
    {
        Cancelled = -1,
        Button1 = 0,
	    Button2
    }
}
