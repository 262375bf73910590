using System.Threading.Tasks;
using prinevio.Sources.Services.Database.Request;

namespace prinevio.Sources.Services.Database.Synchronizer
{
    public interface IDatabaseSynchronizerService
    {
        /// <summary>
        /// Refreshes the agencies data only when it is out of date.
        /// </summary>
        Task UpdateAllAgenciesIfNecessary();

        Task UpdateAllAgencyCitiesIfNecessary();

        /// <summary>
        /// You can send any request you want to the database. The 'UpdateAndExecute' will check if it is up to date. (Update the database if it's not the case.
        /// </summary>
        /// <param name="request">Request.</param>
        Task<T> UpdateAndExecute<T>(AbstractRequest<T> request);

        /// <summary>
        /// Completes when the database is ready to query.
        /// </summary>
        Task WhenIsReady();

        Task<bool> IsDatabaseLoaded();
    }
}
