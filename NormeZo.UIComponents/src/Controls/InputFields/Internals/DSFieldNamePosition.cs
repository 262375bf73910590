/*
 * Where an input field's name is placed: top or bottom.
 */
namespace NormeZo.UIComponents.Controls.InputFields.Internals
{
    public enum DSFieldNamePosition
    {
        Top,
        Bottom
    }
}
