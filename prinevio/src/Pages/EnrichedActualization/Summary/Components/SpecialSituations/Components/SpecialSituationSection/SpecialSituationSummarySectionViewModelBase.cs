/*
 * Shared state and change notification for a summary section that shows up to two answered special
 * situations, plus an optional contested group that subclasses fill in. A subclass supplies the
 * two answers through FirstSpecialSituation and SecondSpecialSituation, then calls Init with its
 * statement. Init stores the statement in Question before building the two item lists, because the
 * subclass properties read from it. Every bindable property raises PropertyChanged with its own
 * name when set, even if the value is unchanged. Nothing here calls Init, so the lists stay null
 * until a subclass does.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.Statements;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationItem;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationSection
{
    /// <summary>
    /// TStatement must be a reference type implementing IEnrichedActualizationStatement. TAnswer is
    /// the answer detail type returned by the two abstract properties and passed to the item
    /// factory.
    /// </summary>
    public abstract class SpecialSituationSummarySectionViewModelBase<TStatement, TAnswer> : ISpecialSituationSummarySectionViewModel
        where TStatement : class, IEnrichedActualizationStatement where TAnswer : ISpecialSituationAnswerDetail
    {
        /// <summary>
        /// This field is private, so a subclass that needs the factory keeps its own reference.
        /// </summary>
        private readonly ISpecialSituationSummaryItemViewModelFactory _specialSituationSummaryItemViewModelFactory;
        private List<ISpecialSituationSummaryItemViewModel> _firstSpecialSituationViewModels;
        private List<ISpecialSituationSummaryItemViewModel> _secondSpecialSituationViewModels;
        private List<ISpecialSituationSummaryItemViewModel> _contestedSpecialSituationViewModels;
        /// <summary>
        /// Section and first-situation visibility start as true, and the other two flags start as
        /// false. A subclass that never sets them therefore shows the section with only its first
        /// block.
        /// </summary>
        private bool _isSectionVisible = true;
        private bool _isContestedSpecialSituationVisible;
        private bool _isFirstSpecialSituationVisible = true;
        private bool _isSecondSpecialSituationVisible;
        private string _contestedSpecialSituationTitle;
        private string _contestedSpecialSituationSubTitle;
        private string _firstSpecialSituationTitle;
        private string _secondSpecialSituationTitle;

        internal abstract TAnswer FirstSpecialSituation { get; }

        internal abstract TAnswer SecondSpecialSituation { get; }

        /// <summary>
        /// The constructor does not call Init. The derived constructor must call it after setting
        /// any fields that its overrides read.
        /// </summary>
        public SpecialSituationSummarySectionViewModelBase(ISpecialSituationSummaryItemViewModelFactory specialSituationSummaryItemViewModelFactory)
        {
            _specialSituationSummaryItemViewModelFactory = specialSituationSummaryItemViewModelFactory;
        }

        internal void Init(TStatement statement)
        {
            // Question must be assigned first. The build methods read FirstSpecialSituation and
            // SecondSpecialSituation, which subclasses derive from Question.
            Question = statement;
            FirstSpecialSituationViewModels = BuildFirstSpecialSituationViewModels();
            SecondSpecialSituationViewModels = BuildSecondSpecialSituationViewModels();
        }

        /// <summary>
        /// This method is virtual so a subclass can merge in extra items. Init calls it through the
        /// override.
        /// </summary>
        internal virtual List<ISpecialSituationSummaryItemViewModel> BuildFirstSpecialSituationViewModels()
        {
            var viewModels = new List<ISpecialSituationSummaryItemViewModel>();
            // Returns an empty list when the answer is unmodified. Otherwise it returns one item
            // made by wrapping the answer in a PreloadedSpecialSituation built from an empty
            // string, false, the answer and null. If the factory returns null for that answer
            // type, the null is added to the list.
            if (FirstSpecialSituation.IsModified)
            {
                viewModels.Add(_specialSituationSummaryItemViewModelFactory.Create(new PreloadedSpecialSituation(string.Empty, false, FirstSpecialSituation, null)));
            }
            return viewModels;
        }

        internal virtual List<ISpecialSituationSummaryItemViewModel> BuildSecondSpecialSituationViewModels()
        {
            var viewModels = new List<ISpecialSituationSummaryItemViewModel>();
            // Same rule as the first list, applied to SecondSpecialSituation.
            if (SecondSpecialSituation.IsModified)
            {
                viewModels.Add(_specialSituationSummaryItemViewModelFactory.Create(new PreloadedSpecialSituation(string.Empty, false, SecondSpecialSituation, null)));
            }
            return viewModels;
        }

        internal TStatement Question { get; set; }

        public List<ISpecialSituationSummaryItemViewModel> FirstSpecialSituationViewModels
        {
            get => _firstSpecialSituationViewModels;
            set
            {
                _firstSpecialSituationViewModels = value;
                OnPropertyChanged();
            }
        }

        public List<ISpecialSituationSummaryItemViewModel> SecondSpecialSituationViewModels
        {
            get => _secondSpecialSituationViewModels;
            set
            {
                _secondSpecialSituationViewModels = value;
                OnPropertyChanged();
            }
        }

        public List<ISpecialSituationSummaryItemViewModel> ContestedSpecialSituationViewModels
        {
            get => _contestedSpecialSituationViewModels;
            set
            {
                _contestedSpecialSituationViewModels = value;
                OnPropertyChanged();
            }
        }

        public bool IsSectionVisible
        {
            get => _isSectionVisible;
            set
            {
                _isSectionVisible = value;
                OnPropertyChanged();
            }
        }

        public bool IsContestedSpecialSituationVisible
        {
            get => _isContestedSpecialSituationVisible;
            set
            {
                _isContestedSpecialSituationVisible = value;
                OnPropertyChanged();
            }
        }

        public bool IsFirstSpecialSituationVisible
        {
            get => _isFirstSpecialSituationVisible;
            set
            {
                _isFirstSpecialSituationVisible = value;
                OnPropertyChanged();
            }
        }

        public bool IsSecondSpecialSituationVisible
        {
            get => _isSecondSpecialSituationVisible;
            set
            {
                _isSecondSpecialSituationVisible = value;
                OnPropertyChanged();
            }
        }

        public string ContestedSpecialSituationTitle
        {
            get => _contestedSpecialSituationTitle;
            set
            {
                _contestedSpecialSituationTitle = value;
                OnPropertyChanged();
            }
        }

        public string ContestedSpecialSituationSubTitle
        {
            get => _contestedSpecialSituationSubTitle;
            set
            {
                _contestedSpecialSituationSubTitle = value;
                OnPropertyChanged();
            }
        }

        public string FirstSpecialSituationTitle
        {
            get => _firstSpecialSituationTitle;
            set
            {
                _firstSpecialSituationTitle = value;
                OnPropertyChanged();
            }
        }

        public string SecondSpecialSituationTitle
        {
            get => _secondSpecialSituationTitle;
            set
            {
                _secondSpecialSituationTitle = value;
                OnPropertyChanged();
            }
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // propertyName defaults to the calling member's name through CallerMemberName, which
            // is why the setters pass nothing. The null-conditional call skips the invoke when no
            // handler is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
