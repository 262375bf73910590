/*
 * Declares an asynchronous picker dialog over a list, using a converter for item text, with an
 * optional title and preselected item.
 */
using System.Collections;
using System.Threading.Tasks;
using NormeZo.Commons.Converters.ItemConverters;

namespace NormeZo.Commons.Services.Dialogs
{
    public interface IPickerDialogService
    {
        Task<object> OpenPickerDialog(IList items, IObjectToStringConverter ItemConverter, string title = null, object selectedItem = null);
    }
}
