/*
 * Bit flags for popover arrow sides, combinable with bitwise OR.
 */
namespace NormeZo.FilePicker
{
    public enum IosPopoverArrowDirection : ulong
    {
        None = 0,
        Up = 1 << 0,
        Down = 1 << 1,
        Left = 1 << 2,
        Right = 1 << 3,
        /// <summary>
        /// Equals 15, all four side bits set.
        /// </summary>
        Any = Up | Down | Left | Right,
        Unknown = ulong.MaxValue
    }
}
