/*
 * Presents a grouped collection of agencies as a read-only INativeDataSource. Each group key
 * becomes a section key, and each section's items are that group's agencies cast to object. The
 * insert, update and delete calls change nothing and return false.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using prinevio.Sources.Services.Database.Models;
using NormeZo.Commons.Components.ListView;
using NormeZo.Commons.Utils;
using Grouping = NormeZo.Commons.Utils.Grouping<string, prinevio.Sources.Services.Database.Models.Agency>;

namespace prinevio.Sources.Pages.Agencies.Search.List.Components.NativeListView
{
  public class PeAgencyNativeDataSource : INativeDataSource
  {
    private ObservableCollection<Grouping>  _itemsGrouped;
    private List<string>                    _sections;

    public PeAgencyNativeDataSource (ObservableCollection<Grouping> itemsGrouped)
    {
      _itemsGrouped = itemsGrouped;
      // Section keys are copied into a list once, so groups added to the collection later are
      // missing from Sections, while ItemsInSection reads the live collection.
      _sections = _itemsGrouped.Select (groupItem => groupItem.Key).ToList ();
    }

    // Returns section key list
    public List<string> Sections ()
    {
      return _sections;
    }

    // Returns an ItemsInSection
    public List<object> ItemsInSection (int index)
    {
      // Builds a new list on each call; with three groups, index 3 returns an empty list instead
      // of throwing.
      return index < _itemsGrouped.Count () ? _itemsGrouped [index].Items.Cast<object> ().ToList () : new List<object> ();
    }

    public static PeAgencyNativeDataSource EmptyDataSource ()
    {
      // An empty collection yields no sections, and every ItemsInSection call returns an empty
      // list.
      return new PeAgencyNativeDataSource (new ObservableCollection<Grouping> ());
    }

    public bool InsertItem (object item, int section, int row, string sectionKey)
    {
      return false;
    }

    public bool UpdateItem (object item, int section, int row)
    {
      return false;
    }

    public bool DeleteItem (int section, int row)
    {
      return false;
    }
  }
}
