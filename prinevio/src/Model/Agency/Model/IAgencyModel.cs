/*
 * Updatable model, with ModelStatus as its status type, exposing the user's agency.
 */
using prinevio.Sources.Model.Agency.Data;
using SeldeTo.Core.Model;

namespace prinevio.Sources.Model.Agency.Model
{
    public interface IAgencyModel : IUpdatableModel<ModelStatus>
    {
        AgencyData UserAgency { get; }
    }
}
