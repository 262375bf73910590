using System.Collections.Generic;
using System.Threading.Tasks;

namespace SeldeTo.Core.DataSource
{
    /// <summary>
    /// Contient les métadonnées sur les pages qui peuvent être "Next"
    /// dans une source de données paginée.
    /// </summary>
    public interface IPageable<T>
    {
        /// <summary>
        /// Items de la page.
        /// </summary>
        List<T> Items { get; }

        /// <summary>
        /// Le total des éléments disponibles.
        /// </summary>
        int TotalCount { get; }

        /// <summary>
        /// D'autres éléments sont disponibles.
        /// </summary>
        bool HasNext();

        /// <summary>
        /// Récupère la page suivante.
        /// </summary>
        /// <param name="showErrorMessages">Montrer les messages d'erreurs (nécessite une liaison avec MonPassMessager.</param>
        /// <returns>La page suivante, null si il n'y en a pas.</returns>
        Task<IPageable<T>> Next(bool showErrorMessages = true);
    }
}
