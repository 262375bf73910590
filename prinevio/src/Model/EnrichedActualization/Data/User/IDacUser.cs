/*
 * User facts held by a declaration: gender, birth date and two flags, with IsAFemale as a helper
 * and CopyFrom taking values from a declaration DTO.
 */
using System;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Services.EnrichedActualization.Dto;

namespace prinevio.Sources.Model.EnrichedActualization.Data.User
{
    public interface IDacUser
    {
        Gender Gender { get; }

        DateTime BirthDate { get; }

        bool IsEntertainmentWorker { get; }

        bool IsEmailValid { get; }

        bool IsAFemale();

        void CopyFrom(EnrichedActualizationDeclarationDto declarationDto);
    }
}
