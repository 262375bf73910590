/*
 * Input field content that exposes a settable accessible placeholder string.
 */
namespace NormeZo.UIComponents.Controls.InputFields.Internals
{
    public interface IDSInputFieldContent
    {
        string AccessiblePlaceholder { get; set; }
    }
}
