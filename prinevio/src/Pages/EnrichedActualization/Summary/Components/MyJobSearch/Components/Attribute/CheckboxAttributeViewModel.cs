/*
 * Turns one checkbox answer into a summary row. The answer's code is looked up among the
 * referential's choices to get the label shown as the title, and the row is visible only when the
 * answer was preloaded or checked. The constructor casts the generic attribute with "as", so every
 * override depends on the caller passing a checkbox answer.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Utils.Accessibility;
using System;
using System.Linq;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    public class CheckboxAttributeViewModel : JobSearchAttributeViewModel
    {
        #region Private Properties
        private readonly ICheckboxAnswerDetailAttribute _attribute;
        private readonly ICheckboxReferentialAttribute _referential;
        #endregion

        #region Constructors
        public CheckboxAttributeViewModel(IAnswerDetailAttribute attribute, ICheckboxReferentialAttribute referential) : base(attribute)
        {
            _attribute = attribute as ICheckboxAnswerDetailAttribute;
            _referential = referential;
        }
        #endregion

        #region Overrided Methods

        protected override string GetTitle()
        {
            // If no choice has a matching code, FirstOrDefault returns null and the ?. operator
            // gives a null title instead of throwing.
            return _referential.Choices.FirstOrDefault(checkboxReferential => checkboxReferential.Code == _attribute.Code)?.Label;
        }

        protected override string GetAccessibleTitle()
        {
            return Title.FormatAccessible();
        }

        protected override bool GetVisibility()
        {
            // For example, IsPreloaded false and IsChecked true shows the row, while both false
            // hides it.
            return _attribute.IsPreloaded || _attribute.IsChecked;
        }

        #endregion
    }
}
