using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Paging
{
    /// <summary>
    /// A list loaded page by page through the loader: Update loads the first page again, GetNext
    /// appends the page starting after the items already loaded. DataList is raised after every
    /// load, even when it brought nothing.
    /// </summary>
    public class PaginableModel<T> : PeModelBase, IPaginableModel<T>
    {
        private readonly PaginableModelUpdateDelegate<T> _loader;
        private CancellationTokenSource _cancellationTokenSource;
        private IList<T> _dataList;
        private bool _hasNext;

        public PaginableModel(PaginableModelUpdateDelegate<T> loader)
        {
            _loader = loader;
        }

        public IList<T> DataList
        {
            get => _dataList;
            private set
            {
                _dataList = value;
                OnPropertyChanged(nameof(DataList));
            }
        }

        public bool HasNext
        {
            get => _hasNext;
            private set
            {
                if (_hasNext != value)
                {
                    _hasNext = value;
                    OnPropertyChanged(nameof(HasNext));
                }
            }
        }

        public async Task Update()
        {
            var token = NewCancellationToken();
            var page = await _loader(0, token);
            token.ThrowIfCancellationRequested();

            HasNext = HasNextPage(page);
            DataList = page?.List != null ? new List<T>(page.List) : null;
        }

        public async Task GetNext()
        {
            if (!HasNext)
            {
                return;
            }

            var token = NewCancellationToken();
            var loaded = DataList ?? new List<T>();
            var page = await _loader(loaded.Count, token);
            token.ThrowIfCancellationRequested();

            var list = new List<T>(loaded);
            if (page?.List != null)
            {
                list.AddRange(page.List);
            }
            HasNext = HasNextPage(page);
            DataList = list;
        }

        public void Clear()
        {
            Cancel();
            HasNext = false;
            DataList = null;
        }

        public void Cancel()
        {
            _cancellationTokenSource?.Cancel();
        }

        private CancellationToken NewCancellationToken()
        {
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
            return _cancellationTokenSource.Token;
        }

        private static bool HasNextPage(PaginableData<T> page)
        {
            return !string.IsNullOrEmpty(page?.Links?.Next);
        }
    }
}
