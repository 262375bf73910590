using NormeZo.Commons.Components.ListView;

namespace prinevio.Sources.Pages.Agencies.Search.List.Components.NativeListView
{
  /// <summary>
  /// Adds no behaviour of its own; it is a distinct type so the Android list can be targeted
  /// separately.
  /// </summary>
  public class AgencyNativeListViewAndroid : ZaltevanListView
  {
  }
}
