/*
 * Collects updatable models tracked by ModelStatus, and exposes their count and a way to enumerate
 * all of them.
 */
using System.Collections.Generic;
using SeldeTo.Core.Model;
using prinevio.Sources.Model;

namespace prinevio.Sources.Services.Manager.Registry
{
    public interface IUpdatableModelRegistry
    {
        void Register(IUpdatableModel<ModelStatus> model);
        int Count { get; }
        IEnumerable<IUpdatableModel<ModelStatus>> GetAll();
    }
}
