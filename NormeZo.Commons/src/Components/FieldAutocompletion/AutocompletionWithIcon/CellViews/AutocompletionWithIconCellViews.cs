/*
 * Specializes the generic AutoCompletionCellViews base for the with-icon Android and iOS cell view
 * interfaces, adding no behavior.
 */
namespace NormeZo.Commons.Components.FieldAutocompletion.AutocompletionWithIcon.CellViews
{
    public class AutocompletionWithIconCellViews : AutoCompletionCellViews<IAutocompletionWithIconAndroidCellViews, IAutocompletionWithIconIOSCellViews>
    {
        public AutocompletionWithIconCellViews()
        {
        }
    }
}
