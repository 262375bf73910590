/*
 * Provides an IUserStatusDeclarationValidator through a single parameterless method,
 * GetDeclarationValidator.
 */
using prinevio.Sources.Model.StatusUpdate.Declaration;

namespace prinevio.Sources.Services.StatusUpdate.Commons
{
    public interface IUserStatusDeclarationValidatorProvider
    {
        IUserStatusDeclarationValidator GetDeclarationValidator();
    }
}
