using SeldeTo.Connect.OAuth2.Storage.Assemblers;
using SeldeTo.Connect.OAuth2.Storage.Dtos.V0;
using System;
using NormeZo.LoggerFacade;
using NormeZo.Net.OAuth2;
using NormeZo.VersionManager;

namespace SeldeTo.Connect.OAuth2.Storage.Services
{
    /// <summary>
    /// Implémentation du service de stockage de session en utilisant un gestionnaire de version de sauvegarde.
    /// IL SERA nécessaire de modifier l'implémentation de ce service en cas de changement de modèle de sauvegarde.
    /// </summary>
    public class SessionStorageService : ISessionStorageService
    {
        private static readonly ILogger Logger = Log.ForContext<SessionStorageService>();

        private readonly IOAuth2SessionAssembler _sessionAssembler;
        private readonly IModelVersionManager<OAuth2SessionDtoV0> _versionManager;

        /// <inheritdoc />
        public SessionStorageService(IOAuth2SessionAssembler sessionAssembler, IModelVersionManager<OAuth2SessionDtoV0> versionManager)
        {
            _sessionAssembler = sessionAssembler;
            _versionManager = versionManager;
        }

        /// <inheritdoc />
        public IOAuth2Session LoadSession()
        {
            // Starts as an empty DTO, so a load error still hands the assembler an object.
            OAuth2SessionDtoV0 dto = new OAuth2SessionDtoV0();

            try
            {
                // If the loaded model is not a V0 DTO, or nothing is returned, the empty DTO
                // is kept and reaches ConvertFromDto.
                dto = _versionManager.LoadLastVersion() ?? dto;
                Logger.Verbose("Session loaded : version={0}", dto?.Version);
            }
            catch (Exception ex)
            {
                // A load error is only logged; the empty DTO is still converted into a session.
                Logger.Error("Can't restore session : Error = {0}", ex.Message);
            }

            return _sessionAssembler.ConvertFromDto(dto);
        }

        /// <inheritdoc />
        public void SaveSession(IOAuth2Session session)
        {
            var dto = _sessionAssembler.ConvertToDto(session);
            // Always saved as the V0 model through the version manager.
            _versionManager.Save(dto);
            Logger.Verbose("Session saved : version={0}", dto?.Version);
        }
    }
}
