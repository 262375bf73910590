/*
 * Updatable model, with ModelStatus as its status type, exposing compensation data.
 */
using SeldeTo.Core.Model;

namespace prinevio.Sources.Model.Compensation
{
    public interface ICompensation : IUpdatableModel<ModelStatus>
    {
        CompensationData Data { get; }
    }
}
