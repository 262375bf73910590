/*
 * Builds the display state for a list cell that summarizes a group of preloaded number answers as
 * a count followed by a referential label pluralized by that count. The constructor computes every
 * value once and never changes them. The Answer it creates is marked as preloaded and as contested
 * only when every attribute in the group is contested.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Utils.Accessibility;
using GalaSoft.MvvmLight.Command;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.PreloadedNumber.Components
{
    public class AttributePreloadedNumberCellViewModel : ViewModelBase, IAttributeCellViewModel
    {
        const string SEPARATOR = " §";
        public IAnswerDetailAttribute Answer { get; }
        public bool IsLastItem { get; }
        public string ValueLabel { get; }
        public string AccessibleLabel { get; }
        public ICommand SelectCommand { get; }

        public AttributePreloadedNumberCellViewModel(IList<IPreloadedNumberAnswerDetailAttribute> preloadedNumberAttributes,
                                                     IReferentialAttribute referential, ICommand selectCommand, bool isLastItem)
        {
            IsLastItem = isLastItem;
            SelectCommand = selectCommand;
            // All returns true on an empty list, so an empty group yields a contested answer.
            Answer = new PreloadedNumberAnswerDetailAttribute(new PreloadedInformation(true, preloadedNumberAttributes.All(attribute => attribute.IsContested)));
            int count = preloadedNumberAttributes.Count();
            // With label "offre(s)", a count of 3 gives "offres" and a count of 0 or 1 gives
            // "offre". A null referential makes the label null, which string.Join treats as empty.
            string label = ((INumberReferentialAttribute)referential)?.Label.Replace("(s)", count <= 1 ? "" : "s");
            // For a count of 2 and label "offres", the result is "2 §offres".
            ValueLabel = string.Join(SEPARATOR, count, label);
            AccessibleLabel = string.Join(" ", count, label).FormatAccessible();
        }

        public void DoBeforeLeave()
        {
        }
    }
}
