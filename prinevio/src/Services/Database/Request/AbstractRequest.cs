using SQLite.Net;

namespace prinevio.Sources.Services.Database.Request
{
    /// <summary>
    /// Classe abstraite de base pour l'ensemble des requêtes de la base côté Agence.
    /// </summary>
    public abstract class AbstractRequest<T>
    {
        /// <summary>
        /// Constructeur de la requête.
        /// </summary>
        public AbstractRequest (SQLiteConnection connection)
        {
            // Every request built from this instance runs on this connection.
            Connection = connection;
        }

        protected SQLiteConnection Connection
        {
            get;
            set;

        }
        /// <summary>
        /// Méthode principal devant être redéfinie dans les classes héritant afin de réaliser la requête.
        /// </summary>
        public abstract T DoRequest();



    }
}
