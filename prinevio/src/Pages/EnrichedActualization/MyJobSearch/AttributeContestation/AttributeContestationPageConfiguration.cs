/*
 * Holds what an attribute contestation page starts with: the initial answer, a callback that saves
 * an edited answer, and whether editing is allowed, all fixed at construction.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using System;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation
{
    public class AttributeContestationPageConfiguration
    {
        /// <summary>
        /// No argument is checked, so a null answer or callback is stored unchanged.
        /// </summary>
        public AttributeContestationPageConfiguration(IAnswerDetailAttribute initialAnswer, Action<IAnswerDetailAttribute> saveAction, bool isEditable)
        {
            InitialAnswer = initialAnswer;
            SaveAttributeAction = saveAction;
            IsEditable = isEditable;
        }

        public IAnswerDetailAttribute InitialAnswer { get; }
        public Action<IAnswerDetailAttribute> SaveAttributeAction { get; }
        public bool IsEditable { get; }
    }
}
