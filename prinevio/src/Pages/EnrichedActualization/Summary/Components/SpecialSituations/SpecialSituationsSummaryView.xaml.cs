/*
 * Shows a summary of a declaration's special situations. The view resolves its view model from the
 * dependency resolver, runs Init, and sets it as the binding context of its content. Init builds
 * three section view models from the current declaration's special situations, and they share one
 * item view model factory. The section properties stay null until Init runs.
 */
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationItem;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationSection;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations
{
    public partial class SpecialSituationsSummaryView : ContentView
    {
        public SpecialSituationsSummaryView()
        {
            InitializeComponent();

            // Init runs before the view model is assigned, so the bindings see built sections when
            // the binding context is set.
            SpecialSituationsSummaryViewModel vm = NormeZo.DI.DependencyResolver.Current.Resolve<SpecialSituationsSummaryViewModel>();
            vm.Init();
            Vm = vm;
        }

        private SpecialSituationsSummaryViewModel Vm
        {
            // Both accessors go through Content, so they need InitializeComponent to have set
            // Content first.
            get => (SpecialSituationsSummaryViewModel)Content.BindingContext;
            set => Content.BindingContext = value;
        }
    }

    public class SpecialSituationsSummaryViewModel
    {
        private readonly IEnrichedActualizationModel _model;
        private readonly ISpecialSituationSummaryItemViewModelFactory _specialSituationSummaryItemViewModelFactory;

        public SpecialSituationsSummaryViewModel(
            IEnrichedActualizationModel model,
            ISpecialSituationSummaryItemViewModelFactory specialSituationSummaryItemViewModelFactory
        )
        {
            _model = model;
            _specialSituationSummaryItemViewModelFactory =
                specialSituationSummaryItemViewModelFactory;
        }

        public void Init()
        {
            // Each section gets the statement object read at Init time. If the model's current
            // declaration changes later, the sections keep the old statements while Declaration,
            // StepNumber and StepIcon follow the new one.
            SickAndBirthSummarySectionViewModel =
                new SickAndBirthSummarySectionViewModel(
                    _specialSituationSummaryItemViewModelFactory,
                    Declaration.SpecialSituations.SickAndBirthStatement
                );

            // Of the three sections, only the training section also receives IsDacLight.
            TrainingAndInternshipSectionViewModel =
                new TrainingAndInternshipSummarySectionViewModel(
                    _specialSituationSummaryItemViewModelFactory,
                    Declaration.SpecialSituations.TrainingAndInternshipStatement,
                    Declaration.IsDacLight
                );

            DisabilityAndRetirementSectionViewModel =
                new DisabilityAndRetirementSummarySectionViewModel(
                    _specialSituationSummaryItemViewModelFactory,
                    Declaration.SpecialSituations.DisabilityAndRetirementStatement
                );
        }

        /// <summary>
        /// Nothing is cached here, so each read goes back to the model.
        /// </summary>
        public IEnrichedActualizationDeclaration Declaration => _model.CurrentDeclaration;

        public int StepNumber => Utils.DacStepUtils.GetSpecialSituationsStepNumber(Declaration.IsDacLight);

        /// <summary>
        /// The icon depends on StepNumber, so it also changes with IsDacLight.
        /// </summary>
        public string StepIcon => Utils.DacStepUtils.GetSummaryStepIcon(StepNumber);

        public Components.SpecialSituationSection.ISpecialSituationSummarySectionViewModel SickAndBirthSummarySectionViewModel {get; set;}

        public Components.SpecialSituationSection.ISpecialSituationSummarySectionViewModel TrainingAndInternshipSectionViewModel {get; set;}

        public Components.SpecialSituationSection.ISpecialSituationSummarySectionViewModel DisabilityAndRetirementSectionViewModel {get; set;}
    }
}
