/*
 * Maps the declaration transfer object into the IEnrichedActualizationDeclaration model.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Services.EnrichedActualization.Dto;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Declaration
{
    public interface IEnrichedActualizationDeclarationAssembler
    {
        IEnrichedActualizationDeclaration FromDto(EnrichedActualizationDeclarationDto dto);
    }
}
