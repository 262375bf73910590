/*
 * Builds the list-cell view model for one answer-detail attribute by testing its runtime interface
 * type against five attribute kinds in turn. Number cells receive the referential attribute and
 * the preloaded flag but no select command, while the other four kinds receive the select command
 * and the last-item flag. Any other kind is logged as a warning and yields null.
 */
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DoubleText.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Number.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Period.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Text.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.TextPeriod.Components;
using NormeZo.LoggerFacade;
using Log = NormeZo.LoggerFacade.Log;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List
{
    public class AttributeCellViewModelFactory : IAttributeCellViewModelFactory
    {
        /// <summary>
        /// Static logger shared by every factory instance, used only in the fallback branch.
        /// </summary>
        private static readonly ILogger Logger = Log.ForContext<AttributeCellViewModelFactory>();

        public IAttributeCellViewModel Create(IAnswerDetailAttribute attribute,
            IReferentialAttribute referentialAttribute,
            ICommand selectCommand,
            bool isLastItem,
            bool hasPreloadedAttribute)
        {
            // Cases are tested top to bottom, so an attribute that implements more than one of
            // these interfaces gets the first matching cell; for example, one implementing both
            // the number and text interfaces becomes a number cell.
            switch (attribute)
            {
                case IDoubleTextAnswerDetailAttribute doubleTextAnswerDetailAttribute:
                {
                    return new AttributeDoubleTextCellViewModel(doubleTextAnswerDetailAttribute,
                        selectCommand,
                        isLastItem);
                }
                // Only branch that uses referentialAttribute and hasPreloadedAttribute, and the
                // only one whose cell receives no selectCommand.
                case INumberAnswerDetailAttribute numberTextAnswerDetailAttribute:
                {
                    return new AttributeNumberCellViewModel(numberTextAnswerDetailAttribute,
                        referentialAttribute,
                        isLastItem,
                        hasPreloadedAttribute);
                }
                case IPeriodAnswerDetailAttribute periodAnswerDetailAttribute:
                {
                    return new AttributePeriodCellViewModel(periodAnswerDetailAttribute,
                        selectCommand,
                        isLastItem);
                }
                case ITextAnswerDetailAttribute textAnswerDetailAttribute:
                {
                    return new AttributeTextCellViewModel(textAnswerDetailAttribute,
                        selectCommand,
                        isLastItem);
                }
                case ITextPeriodAnswerDetailAttribute textPeriodAnswerDetailAttribute:
                {
                    return new AttributeTextPeriodCellViewModel(textPeriodAnswerDetailAttribute,
                        selectCommand,
                        isLastItem);
                }
                // A null attribute also ends up here, because type patterns never match null;
                // GetType below then throws instead of returning null.
                default:
                {
                    Logger.Warn("Unmanaged attribute of type {0}. Cannot create its cell view model.",
                        attribute.GetType());
                    // Callers receive null for unmanaged attribute kinds and must handle a missing
                    // cell view model.
                    return null;
                }
            }
        }
    }
}
