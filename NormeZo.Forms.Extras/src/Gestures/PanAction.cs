/*
 * Lists the stages of a pan: start, update, complete and cancel.
 */
namespace NormeZo.Forms.Extras.Gestures
{
    public enum PanAction
    {
        Start,
        Update,
        Complete,
        Cancel
    }
}
