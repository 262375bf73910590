/*
 * Backs the legal information page of the enriched actualization flow, reading every piece of
 * state from the shared model's current declaration. Init must run to set Title; OnAppearing then
 * reports a screen view. The back override and the cancel and next commands each report to the
 * tracker with the declaration's light flag before navigating, so a missing declaration makes any
 * of them throw. The remaining properties expose resource texts, most paired with an accessible
 * form.
 */
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Utils;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.LegalInformations
{
	public class DacLegalInformationsViewModel : PeViewModelBase, IDacLegalInformationsViewModel
	{
		private readonly IEnrichedActualizationModel _enrichedActualizationModel;

		/// <summary>
		/// Both commands are built lazily on first get and cached, so bindings always see the same
		/// instance.
		/// </summary>
		private ICommand _cancelCommand;
		private ICommand _goToNextPageCommand;
		private readonly IDacLegalInformationsPageTracker _tracker;

		public DacLegalInformationsViewModel(ISessionManager session, ILoginNavigationService navigationService, IEnrichedActualizationModel enrichedActualizationModel,
			IDacLegalInformationsPageTracker tracker) : base(session, navigationService)
		{
			_enrichedActualizationModel = enrichedActualizationModel;
			_tracker = tracker;
		}

		public void Init()
		{
			// Title is set only here, not in the constructor, so it stays null until Init is
			// called.
			Title = BuildTitle();
		}

		public override void OnAppearing()
		{
			base.OnAppearing();
			_tracker.PageLaunched(this, Declaration);
		}

		/// <summary>
		/// Logs the back event with the variant flag, then delegates navigation to the base class.
		/// </summary>
		public override Task GoBack()
		{
			_tracker.GoBackClicked(Declaration.IsDacLight);
			return base.GoBack();
		}

		/// <summary>
		/// Formats the period start as month name and year in the current culture, passes it
		/// through StringUtils.PrefixOfInFrench and inserts the result into the resource format
		/// string.
		/// </summary>
		private string BuildTitle()
		{
			var date = string.Format("{0:MMMM yyyy}", Declaration.DeclarationPeriodStartDate);
			var message = StringUtils.PrefixOfInFrench(date);
			return string.Format(AppResources.DacLegalInformationsActualizationDate, message);
		}

		public string Title { get; private set; }
		/// <summary>
		/// Not cached: each access reads the model again, so a newly set current declaration is
		/// seen at once.
		/// </summary>
		private IEnrichedActualizationDeclaration Declaration => _enrichedActualizationModel.CurrentDeclaration;
		/// <summary>
		/// Falls back to false when there is no declaration or no user.
		/// </summary>
		public bool IsEntertainmentWorker => _enrichedActualizationModel.CurrentDeclaration?.User?.IsEntertainmentWorker ?? false;
		/// <summary>
		/// Comparing a nullable bool with false is true only when a declaration exists and is not
		/// light; with no declaration the label stays hidden.
		/// </summary>
		public bool IsDacJobSearchLabelVisible => _enrichedActualizationModel.CurrentDeclaration?.IsDacLight == false;

		public ICommand CancelCommand
		{
			get
			{
				return _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(
					() =>
					{
						// Cancel logs its own event and calls base.GoBack directly, bypassing the
						// override so the back event is not logged as well.
						_tracker.CancelClicked(Declaration.IsDacLight);
						return base.GoBack();
					},
					"default"));
			}
		}

		public ICommand GoToNextPageCommand
		{
			get
			{
				return _goToNextPageCommand ?? (_goToNextPageCommand = new ExclusiveCommand(() =>
				{
					_tracker.GoToNextPage(Declaration.IsDacLight);
					return NavigationService.NavigateTo("EnrichedActualizationStepsPage", true);
				}, "default"));
			}
		}

		public string EnrichedActualizationLegalInformationsWarning => AppResources.EnrichedActualizationLegalInformationsWarning;

		/// <summary>
		/// Accessible variants run the same resource text through FormatAccessible.
		/// </summary>
		public string EnrichedActualizationLegalInformationsAccessibleWarning =>
			AppResources.EnrichedActualizationLegalInformationsWarning.FormatAccessible();

		public string EnrichedActualizationLegalInformationsPreloadedData => AppResources.EnrichedActualizationLegalInformationsPreloadedData;

		public string EnrichedActualizationLegalInformationsAccessiblePreloadedData =>
			AppResources.EnrichedActualizationLegalInformationsPreloadedData.FormatAccessible();
		public string EnrichedActualizationLegalInformationsEntertainmentWorkerContent =>
			AppResources.EnrichedActualizationLegalInformationsEntertainmentWorkerContent;

		/// <summary>
		/// Unlike the other pairs, this accessible text comes from its own resource instead of the
		/// visible one.
		/// </summary>
		public string EnrichedActualizationLegalInformationsEntertainmentWorkerAccessibleContent =>
			AppResources.EnrichedActualizationLegalInformationsEntertainmentWorkerAccessibleContent.FormatAccessible();

		public string EnrichedActualizationLegalInformationsContent => AppResources.EnrichedActualizationLegalInformationsContent;

		public string EnrichedActualizationLegalInformationsAccessibleContent =>
			AppResources.EnrichedActualizationLegalInformationsContent.FormatAccessible();

		public string EnrichedActualizationLegalInformationsContent2 => AppResources.EnrichedActualizationLegalInformationsContent2;

		public string EnrichedActualizationLegalInformationsAccessibleContent2 =>
			AppResources.EnrichedActualizationLegalInformationsContent2.FormatAccessible();
	}
}
