/*
 * Specializes the generic AutoCompletionCellViews base for the default Android and iOS cell view
 * interfaces, adding no behavior.
 */
namespace NormeZo.Commons.Components.FieldAutocompletion.DefaultAutocompletion.CellViews
{
    public class DefaultAutocompletionCellViews : AutoCompletionCellViews<IDefaultAutocompletionAndroidCellViews, IDefaultAutocompletionIOSCellViews>
    {
        public DefaultAutocompletionCellViews()
        {
        }
    }
}
