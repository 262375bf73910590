/*
 * One selectable checkbox choice: its identifier, label and accessible label, icon visibility and
 * source, text color, a settable IsSelected flag, and the select command.
 */
using Xamarin.Forms;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Checkbox.Components
{
    public interface IAttributeCheckboxViewModel
    {
        string CheckboxId { get; }
        ICommand SelectChoiceCommand { get; }
        string Label { get; }
        bool IsIconVisible { get; }
        bool IsSelected { get; set; }
        string AccessibleLabel { get; }
        string IconSource { get; }
        Color TextColor { get; }
    }
}
