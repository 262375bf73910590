/*
 * Implements INativeCellViews for agency rows by handing Android cell and section views to
 * whichever IPeAgencyNativeCellView DependencyService resolves at call time. The iPhone members
 * return null or -1, and IphoneUpdateCell throws. Subscriptions to HeaderCloseClick are discarded.
 */
using System;
using prinevio.Sources.Services.Database.Models;
using NormeZo.Commons.Components.ListView;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agencies.Search.List.Components.NativeListView
{
  public class PeAgencyNativeCellViewInterfaceImp : INativeCellViews
  {
    #region INativeCellViews implementation

    public void IphoneUpdateCell (object cell, object item)
    {
      throw new NotImplementedException ();
    }

    /// <summary>
    /// Returns true on every call, whatever the list's state.
    /// </summary>
    public bool isEmptyAndroidItemClick ()
    {
      return true;
    }

    public object AndroidGetCellView (object item, object convertView)
    {
      // Resolves the service again on each call and passes item and convertView through unchanged,
      // returning its result as is.
      return DependencyService.Get<IPeAgencyNativeCellView>().AndroidGetCellView (item, convertView);
    }

    public object AndroidGetSectionView (string sectionKey, System.Collections.Generic.List<object> items, int position, object convertView)
    {
      // Forwards section rendering the same way, with all arguments passed unchanged.
      return DependencyService.Get<IPeAgencyNativeCellView>().AndroidGetSectionView (sectionKey, items, position, convertView);
    }

    public object IphoneGetSectionView (string sectionKey, System.Collections.Generic.List<object> items, int section)
    {
      return null;
    }

    public int IphoneGetSectionViewHeight (int section)
    {
      return -1;
    }

    public object IphoneGetCell (object item, object tableView)
    {
      return null;
    }

    public int IphoneGetCellHeight (object item)
    {
      return -1;
    }

    public event Action<object> ItemClick;

    event Action INativeCellViews.HeaderCloseClick {
      add {
      }

      remove {
      }
    }

    object INativeCellViews.AndroidGetHeaderView ()
    {
      return null;
    }
    #endregion
  }
}
