/*
 * Gathers pages from a pageable source into one observable list. It keeps the latest page so the
 * next page can be requested from it, and raises an event when the total count changes.
 */
using System.Threading.Tasks;
using NormeZo.Utils;
using NormeZo.Utils.Collections;

namespace SeldeTo.Core.DataSource {
		public class PaginatedDataSource<T> : IPaginatedDataSource<T> {
				private IPageable<T> _pageDataSource;
				private readonly IObservableList<T> _items;
				private int _totalCount;

				public event PaginatedDataSourceTotalCountChangedDelegate TotalCountChanged;

				public PaginatedDataSource(IPageable<T> pageDataSource) {
						// An empty handler lets the setter raise the event without a null check.
						TotalCountChanged = i => { };
						_items = new ObservableList<T>();
						LoadPageData(pageDataSource);
				}

				public IObservableList<T> Items => _items;

				public int TotalCount {
						get => _totalCount;
						private set {
								if (_totalCount != value) {
										_totalCount = value;
										TotalCountChanged(_totalCount);
								}
						}
				}

				public bool HasMoreItems() {
						return _pageDataSource != null && _pageDataSource.HasNext();
				}

				public async Task<bool> LoadMoreItems(bool showErrorMessages = true) {
						// A null page leaves the list and the current page unchanged and returns
						// false.
						var pageDataSource = await _pageDataSource.Next(showErrorMessages);
						if (pageDataSource != null) {
								LoadPageData(pageDataSource);
								return true;
						}

						return false;
				}

				/// <summary>
				/// The new page replaces the stored one, so HasMoreItems and the next LoadMoreItems
				/// follow it.
				/// </summary>
				private void LoadPageData(IPageable<T> pageDataSource) {
						_pageDataSource = pageDataSource;
						if (_pageDataSource != null) {
								var items = _pageDataSource.Items;
								if (items != null && items.Count > 0) {
										Items.AddRange(items);
								}

								TotalCount = _pageDataSource.TotalCount;
						}
						else {
								// Without a page the total drops to zero, while items already in
								// the list are kept.
								TotalCount = 0;
						}
				}
		}
}
