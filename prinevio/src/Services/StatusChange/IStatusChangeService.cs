/*
 * Reads status changes as one DTO and saves a single status change event asynchronously. The
 * internal Filler delegate returns nothing, so it gives its output by filling the string
 * dictionary it receives with the event.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.StatusChange.Dto;

namespace prinevio.Sources.Services.StatusChange
{
    public interface IStatusChangeService
    {
        Task<StatusChangeDto> GetStatusChanges();
        Task SaveStatusChangeDeclaration(IStatusChangeEvent declaration);
    }

    internal delegate void Filler(
        IStatusChangeEvent declaration,
        IDictionary<string, string> parameters);
}
