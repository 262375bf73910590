/*
 * Bit flags choosing rounded corners. Each side combines two corners, for example Top = 1 | 2 = 3,
 * and All and Full are both 15, meaning every corner.
 */
using System;

namespace NormeZo.UIComponents.Views.ContentViews
{
    [Flags]
    public enum CornerRadiusPosition
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomRight = 4,
        BottomLeft = 8,
        Top = TopLeft | TopRight,
        Right = TopRight | BottomRight,
        Bottom = BottomLeft | BottomRight,
        Left = TopLeft | BottomLeft,
        All = 0xF,
        Full = All
    }
}
