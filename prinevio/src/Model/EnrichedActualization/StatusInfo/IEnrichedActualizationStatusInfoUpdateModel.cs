using System;
using SeldeTo.Core.Model;

namespace prinevio.Sources.Model.EnrichedActualization.StatusInfo
{
    /// <summary>
    /// The status-update state of the signed-in user, refreshed through Update.
    /// </summary>
    public interface IEnrichedActualizationStatusInfoUpdateModel : IUpdatableModel<ModelStatus>, IDisposable
    {
    }
}
