// Stand-in phone class for the Android IPickerDialogService that NormeZo.Commons.Autofac's CommonsModule takes from the
// Xamarin.Forms DependencyService (the Android class is not in the repo). The stand-in phone's
// picker dialog is an action sheet of the items' texts over the page on top; the picked item is
// returned, null when the sheet is dismissed.
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.Commons.Converters.ItemConverters;
using NormeZo.Commons.Services.Dialogs;
using Xamarin.Forms;

[assembly: Dependency(typeof(PickerDialogService))]

namespace NormeZo.Commons.Services.Dialogs
{
    public class PickerDialogService : IPickerDialogService
    {
        public async Task<object> OpenPickerDialog(IList items, IObjectToStringConverter ItemConverter, string title = null, object selectedItem = null)
        {
            var entries = items.Cast<object>().ToList();
            var texts = entries.Select(item => ItemConverter?.Convert(item) ?? item?.ToString()).ToList();

            var page = Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() ?? Application.Current.MainPage;
            var picked = await page.DisplayActionSheet(title, null, null, texts.ToArray());

            var index = texts.IndexOf(picked);
            return index < 0 ? null : entries[index];
        }
    }
}
