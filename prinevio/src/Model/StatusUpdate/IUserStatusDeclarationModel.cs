using System.ComponentModel;
using System.Threading.Tasks;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Model.StatusUpdate
{
    /// <summary>
    /// Provides user declaration for current declaration period
    /// </summary>
    public interface IUserStatusDeclarationModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Declaration for the current period, raised through PropertyChanged when replaced.
        /// </summary>
        IUserStatusDeclaration CurrentDeclaration { get; }

        /// <summary>
        /// Confirmation of the current declaration, for display after a successful save.
        /// </summary>
        PeUserDeclarationConfirmation CurrentDeclarationConfirmation { get; }

        /// <summary>
        /// Create a new IUserStatusDeclaration. Restrictions from last declaration are used, if any.
        /// </summary>
        IUserStatusDeclaration NewDeclaration();

        /// <summary>
        /// Load current user declaration from server
        /// </summary>
        Task<IUserStatusDeclaration> LoadDeclaration();

        /// <summary>
        /// Update user status for current declaration period
        /// <param name="forceIncoherence">If true, send user declaration even if we have incoherences, which will then be flagged as "for verification"</param>
        /// </summary>
        Task<StatusUpdateSaveEvtResponseData> UpdateStatus(bool forceIncoherence = false);
    }
}
