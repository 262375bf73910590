/*
 * Statement whose answer detail is MaintainRegistrationAnswerDetail, which must therefore be an
 * IFormModel. It is clonable and can copy from a declaration DTO as well as from another statement
 * through the inherited CopyFrom.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration
{
    public interface IMaintainRegistrationStatement : IEnrichedActualizationStatement<MaintainRegistrationAnswerDetail>, IClonable<IMaintainRegistrationStatement>
    {
        void CopyFrom(EnrichedActualizationDeclarationDto declarationDto);
    }
}
