/*
 * Lists the three sick-and-birth answer detail kinds this code distinguishes.
 */
namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth
{
    public enum SickAndBirthAnswerDetailType
    {
        SickLeaveMale,
        SickLeaveFemale,
        MaternityLeave
    }
}
