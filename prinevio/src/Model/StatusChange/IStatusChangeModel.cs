/*
 * Status change model: asynchronously loads status change information and saves one declaration
 * given as an IStatusChangeEvent.
 */
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.StatusChange
{
    public interface IStatusChangeModel
    {
        Task<StatusChangesInformationsData> GetStatusChanges();

        Task SaveStatusChangeDeclaration(IStatusChangeEvent declaration);
    }
}
