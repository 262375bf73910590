/*
 * Shows a text answer's text as its title, and derives the accessible title from that title.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    public class TextAttributeViewModel : JobSearchAttributeViewModel
    {
        private readonly ITextAnswerDetailAttribute _attribute;

        public TextAttributeViewModel(IAnswerDetailAttribute attribute) : base(attribute)
        {
            // The cast yields null for other attribute types, and GetTitle dereferences the
            // result.
            _attribute = attribute as ITextAnswerDetailAttribute;
        }

        protected override string GetTitle()
        {
            return _attribute.Text;
        }

        protected override string GetAccessibleTitle()
        {
            return Title.FormatAccessible();
        }
    }
}
