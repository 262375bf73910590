/*
 * Holds one page of items loaded from a data source manager at a given offset, and asks that
 * manager for the following page while more items remain.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SeldeTo.Core.DataSource {
		public class Pageable<T> : IPageable<T> {
				private readonly IDataSourceManager<T> _manager;
				private readonly int _start;
				private readonly int _pageSize;
				private readonly int _maxCount;

				public Pageable(IDataSourceManager<T> manager, List<T> data, int start, int pageSize, int totalCount)
					: this(manager, data, start, pageSize, totalCount, totalCount) {
				}

				public Pageable(IDataSourceManager<T> manager, List<T> data, int start, int pageSize, int totalCount, int maxCount) {
						_manager = manager;
						_start = start;
						_pageSize = pageSize;
						_maxCount = maxCount;
						// A page shorter than the page size is treated as the last one, so the
						// total becomes the offset plus its size; e.g. start 40, page size 20 and
						// 7 items give a total of 47.
						if (data.Count < _pageSize) {
								TotalCount = _start + data.Count;
						}
						else {
								TotalCount = totalCount;
						}

						InitItems(data);
				}

				private void InitItems(List<T> data) {
						Items = new List<T>();

						var count = Math.Min(TotalCount - _start, data.Count);
						for (var i = 0; i < count; i++) {
								Items.Add(data[i]);
						}
				}

				public List<T> Items { get; private set; }

				public int TotalCount { get; private set; }

				public bool HasNext() {
						// More items remain only while the next offset stays below both the total
						// and the maximum count.
						return _start + Items.Count < Math.Min(TotalCount, _maxCount);
				}

				public async Task<IPageable<T>> Next(bool showErrorMessages = true) {
						try {
								return await _manager.LoadItems(_start + Items.Count, _pageSize, showErrorMessages);
						}
						catch (Exception) {
								// Any failure while loading yields null, which callers take as no
								// page loaded.
								return null;
						}
				}
		}
}
