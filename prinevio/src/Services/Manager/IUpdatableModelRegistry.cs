/*
 * Collects updatable models, reports how many are registered, and returns either all of them or
 * the ones typed as IUserAuthDependentModel, which accept credentials through SetUserAuth.
 */
using System.Collections.Generic;
using SeldeTo.Core.Model;
using prinevio.Sources.Model;

namespace prinevio.Sources.Services.Manager
{
    public interface IUpdatableModelRegistry
    {
        void Register(IUpdatableModel<ModelStatus> model);

        int Count { get; }

        IEnumerable<IUpdatableModel<ModelStatus>> GetAll();

        IEnumerable<IUserAuthDependentModel> GetUserAuthDependents();
    }
}
