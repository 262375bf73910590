using System.Collections.Generic;

namespace prinevio.Sources.Model.StatusUpdate.Declaration
{
    /// <summary>
    /// Allow to validate a declaration by checking if each field of a IUserStatusDeclaration is ready
    /// </summary>
    public interface IUserStatusDeclarationValidator
    {
        /// <summary>
        /// Tells whether the statement must be answered under the current answers.
        /// </summary>
        bool MustDeclare(IStatusStatement statement);

        /// <summary>
        /// Statements that need an answer before the declaration can be sent.
        /// </summary>
        IList<IStatusStatement> MandatoryStatements();

        /// <summary>
        /// Check if user status should be updated before next submission
        /// </summary>
        /// <returns><c>true</c>, if update needed, <c>false</c> otherwise.</returns>
        bool Validate();
    }
}
