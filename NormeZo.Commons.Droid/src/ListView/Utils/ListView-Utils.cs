/*
 * Declares internal enums naming three cell animation styles and two animation directions.
 */
namespace NormeZo.Commons.Droid.Components.ListView.Utils
{
    internal enum CellAnimation
    {
        Translation,
        TranslationThenAlpha,
        TranslationWithAlpha,
    }

    internal enum CellAnimationDirection
    {
        TopToBottom,
        BottomToTop,
    }
}
