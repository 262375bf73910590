/*
 * Lists the kinds of touch: down, up, move and cancel.
 */
namespace NormeZo.Forms.Extras.Gestures
{
    public enum TouchAction
    {
        Down,
        Up,
        Move,
        Cancel
    }
}
