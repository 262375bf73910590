/*
 * Builds the title of a summary row from an answer that holds two texts, joining them with
 * TITLE_SEPARATOR. It has no visibility override, so visibility comes from the base view model.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Utils.Accessibility;
using System.Text;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    public class DoubleTextAttributeViewModel : JobSearchAttributeViewModel
    {
        #region Constants
        private const string TITLE_SEPARATOR = " - ";
        #endregion

        #region Private Properties
        private readonly IDoubleTextAnswerDetailAttribute _attribute;
        #endregion

        #region Constructors
        public DoubleTextAttributeViewModel(IAnswerDetailAttribute attribute) : base(attribute)
        {
            _attribute = attribute as IDoubleTextAnswerDetailAttribute;
        }
        #endregion

        #region Overrided Methods
        protected override string GetTitle()
        {
            // Text1 starts the builder, and the AppendWithSeparator extension adds TITLE_SEPARATOR
            // and Text2 after it.
            return new StringBuilder(_attribute.Text1).AppendWithSeparator(_attribute.Text2, TITLE_SEPARATOR, true).ToString();
        }

        protected override string GetAccessibleTitle()
        {
            // Reuses the Title property instead of reading the two texts again, so the accessible
            // form follows whatever Title holds.
            return Title.FormatAccessible();
        }
        #endregion
    }
}
