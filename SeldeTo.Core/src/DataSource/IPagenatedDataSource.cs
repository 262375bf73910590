using System.Threading.Tasks;
using NormeZo.Utils.Collections;

namespace SeldeTo.Core.DataSource
{

    /// <summary>
    /// Receives only the new total count. Handlers that need the previous value must keep it
    /// themselves, since the delegate carries no other argument.
    /// </summary>
    public delegate void PaginatedDataSourceTotalCountChangedDelegate(int totalCount);

    /// <summary>
    /// Jeu d'élément pagénable.
    /// </summary>
    public interface IPaginatedDataSource<T>
    {
        /// <summary>
        /// Total de candidature.
        /// </summary>
        event PaginatedDataSourceTotalCountChangedDelegate TotalCountChanged;

        /// <summary>
        /// Les candidatures déjà chargées.
        /// </summary>
        IObservableList<T> Items { get; }

        /// <summary>
        /// Total de candidature.
        /// </summary>
        int TotalCount { get; }

        /// <summary>
        /// Se charge de savoir si il reste des candidature à charger.
        /// </summary>
        bool HasMoreItems();

        /// <summary>
        /// Se charge de charger les candidatures suivantes.
        /// </summary>
        /// <returns><c>true,</c> si il y a des éléments à l'avenir, <c>false</c> sinon.</returns>
        Task<bool> LoadMoreItems(bool showErrorMessages = true);
    }
}
