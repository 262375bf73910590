/*
 * Touch phases: down, up and move, plus Unhandled.
 */
namespace NormeZo.UIComponents.Views.DynamicViews
{
    public enum TouchAction
    {
        TouchDown,

        TouchUp,

        TouchMove,

        Unhandled
    }
}
