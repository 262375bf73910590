using System.Threading.Tasks;

namespace SeldeTo.Core.DataSource
{
    /// <summary>
    /// Gestionnaire d'un jeu de données.
    /// </summary>
    public interface IDataSourceManager<T>
    {
        /// <summary>
        /// Se charge de charger les éléments en fonction du start et du count.
        /// Utile pour le scroll infini.
        /// </summary>
        /// <param name="start">Position de départ.</param>
        /// <param name="count">Nombre d'éléments à charger.</param>
        /// <param name="showErrorMessages"></param>
        /// <returns>Un ensemble d'élément chargables.</returns>
        Task<IPageable<T>> LoadItems(int start, int count, bool showErrorMessages = true); 
    }
}
