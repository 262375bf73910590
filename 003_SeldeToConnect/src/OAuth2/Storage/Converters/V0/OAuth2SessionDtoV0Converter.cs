using NormeZo.VersionManager.ModelConverter;

namespace SeldeTo.Connect.OAuth2.Storage.Converters.V0
{
    /// <summary>
    /// Convertisseur de modèle afin de passer les DTOs de la version V0 à V1.
    /// </summary>
    public partial class OAuth2SessionDtoV0Converter : IModelConverter
    {
    }
}
