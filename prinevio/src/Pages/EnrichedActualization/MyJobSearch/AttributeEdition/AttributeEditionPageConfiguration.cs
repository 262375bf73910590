/*
 * Holds what an attribute edition page is given at setup: the answer to start from, whether it is
 * the first attribute of the answer, and the save and delete callbacks, all fixed at construction
 * and typed to the same answer type.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using System;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition
{
    public class AttributeEditionPageConfiguration<TAnswer> where TAnswer : class, IAnswerDetailAttribute
    {
        /// <summary>
        /// Arguments are stored as given with no null checks.
        /// </summary>
        public AttributeEditionPageConfiguration(
            TAnswer initialAnswer,
            bool isFirstAnswerAttribute,
            Action<TAnswer> saveAction,
            Action<TAnswer> deleteAction)
        {
            InitialAnswer = initialAnswer;
            IsFirstAnswerAttribute = isFirstAnswerAttribute;
            SaveAttributeAction = saveAction;
            DeleteAttributeAction = deleteAction;
        }
        
        public TAnswer InitialAnswer { get; }
        public bool IsFirstAnswerAttribute { get; }
        /// <summary>
        /// This class never invokes the save or delete callbacks.
        /// </summary>
        public Action<TAnswer> SaveAttributeAction { get; }
        public Action<TAnswer> DeleteAttributeAction { get; }
    }
}
