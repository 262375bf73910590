/*
 * Yes/no button state; NoChoice, the default value, means neither button was picked.
 */
namespace prinevio.Sources.Pages.Component
{
    public enum YesNoButtonStates
    {
        NoChoice,
        Yes,
        No
    }
}
