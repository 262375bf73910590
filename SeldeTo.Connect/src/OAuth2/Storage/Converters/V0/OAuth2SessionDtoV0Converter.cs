using NormeZo.VersionManager.Model;
using NormeZo.VersionManager.ModelConverter;

namespace SeldeTo.Connect.OAuth2.Storage.Converters.V0
{
    /// <summary>
    /// Convertisseur de modèle afin de passer les DTOs de la version V0 à V1.
    /// </summary>
    public partial class OAuth2SessionDtoV0Converter : IModelConverter
    {
        /// <summary>
        /// V0 is the first stored model: nothing older exists, so what is given is passed on as it is.
        /// </summary>
        public IVersionedModel UpgradeFromPreviousVersion(IVersionedModel versionedObject)
        {
            return versionedObject;
        }
    }
}
