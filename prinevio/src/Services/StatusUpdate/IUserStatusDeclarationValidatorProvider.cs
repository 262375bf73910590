/*
 * Supplies the validator used to check a user's status declaration.
 */
using prinevio.Sources.Model.StatusUpdate.Declaration;

namespace prinevio.Sources.Services.StatusUpdate
{
    public interface IUserStatusDeclarationValidatorProvider
    {
        IUserStatusDeclarationValidator GetDeclarationValidator();
    }
}
