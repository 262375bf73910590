namespace SeldeTo.Core.Component.Picker.ListView
{
    using NormeZo.Commons.Components.ZaltevanListView;

    /// <summary>
    /// Picker cell views made by the Android platform, found through DependencyService.
    /// </summary>
    public interface IPickerAndroidCellViews : IPickerCellViews, IZaltevanListViewAndroidCellViews
    {
    }
}
