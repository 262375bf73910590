/*
 * Attribute edition view model in two layers. The non-generic part carries the labels, the main
 * and secondary commands, the appear and disappear hooks and the Android back handler. The generic
 * part adds Init, typed to the attribute answer class.
 */
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Forms.Extras.Navigations;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition
{
    public interface IDacMyJobSearchAttributeViewModel : IPePageViewModel
    {
        string PageTitle { get; }
        string MainButtonLabel { get; }
        string SecondaryButtonLabel { get; }

        ICommand MainCommand { get; }
        ICommand SecondaryCommand { get; }

        void OnItemAppearing();
        void OnItemDisappearing();

        bool HandleAndroidBackButton();
    }

    public interface IDacMyJobSearchAttributeViewModel<TAnswer> : IDacMyJobSearchAttributeViewModel
        where TAnswer : class, IAnswerDetailAttribute
    {
        void Init(AttributeEditionPageConfiguration<TAnswer> config);
    }
}
