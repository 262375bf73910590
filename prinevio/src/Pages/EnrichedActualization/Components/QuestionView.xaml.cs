/*
 * Shows a yes/no question as a Grid with two selectable buttons, keeping their selection in step
 * with a two-way bound AnswerState. The label text comes from TitleOverride or else the bound
 * statement's Question, and the accessible name tries AccessibleQuestion first and then the same
 * chain. A tap on an unselected button does not set Answer itself: it hands YesCommand or
 * NoCommand a QuestionCommandParameter carrying the statement and a callback, and Answer changes
 * only if that command invokes the callback. Setting Answer then reselects the buttons through the
 * property's changing handler.
 */
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.Statements;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Effects;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionView : Grid
    {
        /// <summary>
        /// The handler runs before the new value is stored, so it works from newValue rather than
        /// reading Answer. TwoWay lets an Answer set through a command callback flow back to the
        /// binding source.
        /// </summary>
        public static readonly BindableProperty AnswerProperty =
            BindableProperty.Create(
                "Answer",
                typeof(AnswerState),
                typeof(QuestionView),
                defaultValue: AnswerState.NOT_ANSWERED,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((QuestionView) bindable).UpdateToggleButtons((AnswerState) newValue);
                }
            );

        /// <summary>
        /// Question and TitleOverride share one handler because both feed the label text and the
        /// accessibility fallback.
        /// </summary>
        public static readonly BindableProperty QuestionProperty =
            BindableProperty.Create(
                "Question"
                , typeof(IEnrichedActualizationStatement)
                , typeof(QuestionView)
                , defaultValue: null
                , defaultBindingMode: BindingMode.OneWay
                , propertyChanged: OnQuestionOrTitleChanged
            );

        public static readonly BindableProperty TitleOverrideProperty =
            BindableProperty.Create(
                "TitleOverride"
                , typeof(string)
                , typeof(QuestionView)
                , defaultValue: null
                , defaultBindingMode: BindingMode.OneWay
                , propertyChanged: OnQuestionOrTitleChanged
            );

        /// <summary>
        /// Changing this refreshes only accessibility, since the visible label never reads it.
        /// </summary>
        public static readonly BindableProperty AccessibleQuestionProperty =
            BindableProperty.Create(
                "AccessibleQuestion"
                , typeof(string)
                , typeof(QuestionView)
                , defaultValue: null
                , defaultBindingMode: BindingMode.OneWay
                , propertyChanged: OnAccessibleQuestionChanged
            );

        public static readonly BindableProperty YesCommandProperty =
            BindableProperty.Create(
                "YesCommand"
                , typeof(ICommand)
                , typeof(QuestionView)
                , defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((QuestionView) bindable).YesCommand = (ICommand) newValue;
                }
            );

        public static readonly BindableProperty NoCommandProperty =
            BindableProperty.Create(
                "NoCommand"
                , typeof(ICommand)
                , typeof(QuestionView)
                , defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((QuestionView) bindable).NoCommand = (ICommand) newValue;
                }
            );

        /// <summary>
        /// InitializeComponent must run first, because it creates YesButton, NoButton, their
        /// gestures, QuestionLabel and QuestionContainer, which the next two calls use. With every
        /// text property still null, UpdateAccessibility takes the container out of the accessible
        /// tree until a question arrives.
        /// </summary>
        public QuestionView()
        {
            // InitializeComponent
            InitializeComponent();

            // Radio buttons
            InitializeRadioButtons();

            // Accessibility
            UpdateAccessibility();
        }

        public AnswerState Answer
        {
            get => (AnswerState) GetValue(AnswerProperty);
            set => SetValue(AnswerProperty, value);
        }

        public IEnrichedActualizationStatement Question
        {
            get => (IEnrichedActualizationStatement) GetValue(QuestionProperty);
            set => SetValue(QuestionProperty, value);
        }

        public string TitleOverride
        {
            get => (string) GetValue(TitleOverrideProperty);
            set => SetValue(TitleOverrideProperty, value);
        }

        public string AccessibleQuestion
        {
            get => (string) GetValue(AccessibleQuestionProperty);
            set => SetValue(AccessibleQuestionProperty, value);
        }

        public ICommand YesCommand
        {
            get => (ICommand) GetValue(YesCommandProperty);
            set => SetValue(YesCommandProperty, value);
        }

        public ICommand NoCommand
        {
            get => (ICommand) GetValue(NoCommandProperty);
            set => SetValue(NoCommandProperty, value);
        }

        /// <summary>
        /// Each button is set on its own. With YES, the first block selects Yes if it is not
        /// already selected and the second deselects No. NOT_ANSWERED deselects both, and any value
        /// other than these three leaves both buttons as they are.
        /// </summary>
        private void UpdateToggleButtons(AnswerState value)
        {
            if (value == AnswerState.YES && !YesButton.Selected)
            {
                YesButton.Selected = true;
            }
            else if (value == AnswerState.NO || value == AnswerState.NOT_ANSWERED)
            {
                YesButton.Selected = false;
            }

            if (value == AnswerState.NO && !NoButton.Selected)
            {
                NoButton.Selected = true;
            }
            else if (value == AnswerState.YES || value == AnswerState.NOT_ANSWERED)
            {
                NoButton.Selected = false;
            }
        }

        private void InitializeRadioButtons()
        {
            // Taps on an already selected button are ignored, so choosing the current answer again
            // never reaches the command. The answer is applied through the callback in the
            // parameter, which leaves it to the command when, or whether, to set Answer.
            YesButton.Command = new Command(() =>
            {
                if (!YesButton.Selected)
                {
                    var yesParameter = new QuestionCommandParameter(Question, () => { Answer = AnswerState.YES; });
                    if (YesCommand.CanExecute(yesParameter))
                    {
                        YesCommand.Execute(yesParameter);
                    }
                }
            });

            // The gesture reuses the button's Command instance, so both ways of tapping follow the
            // same selected check and command path.
            YesButtonGesture.ClickedCommand = YesButton.Command;

            // Mirrors the Yes handler, using NoCommand and AnswerState.NO.
            NoButton.Command = new Command(() =>
            {
                if (!NoButton.Selected)
                {
                    var noParameter = new QuestionCommandParameter(Question, () => { Answer = AnswerState.NO; });
                    if (NoCommand.CanExecute(noParameter))
                    {
                        NoCommand.Execute(noParameter);
                    }
                }
            });

            NoButtonGesture.ClickedCommand = NoButton.Command;
        }

        private void UpdateTitle()
        {
            // The ?? operator only skips null, so an empty TitleOverride still wins and leaves the
            // label blank. When both TitleOverride and Question are null, the label text becomes
            // null.
            var title = TitleOverride ?? Question?.Question;

            QuestionLabel.Text = title;
        }

        private void UpdateAccessibility()
        {
            // The fallback stops at the first non-null value. For example, AccessibleQuestion set
            // to an empty string blocks TitleOverride and the question text, so useAccessibility
            // becomes false.
            var accessibleQuestion = AccessibleQuestion ?? TitleOverride ?? Question?.Question;
            var useAccessibility = !string.IsNullOrEmpty(accessibleQuestion);

            // Tree membership is updated every time, while the trait and the name are written only
            // when there is text to announce.
            AutomationProperties.SetIsInAccessibleTree(QuestionContainer, useAccessibility);
            if (useAccessibility)
            {
                AccessibilityEffect.SetTraits(QuestionContainer, AccessibleTrait.StaticText);
                AutomationProperties.SetName(QuestionContainer, accessibleQuestion);
            }
        }

        /// <summary>
        /// Refreshes the title before accessibility, so both come from the same property values.
        /// </summary>
        private static void OnQuestionOrTitleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (QuestionView) bindable;

            view.UpdateTitle();
            view.UpdateAccessibility();
        }

        private static void OnAccessibleQuestionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (QuestionView) bindable;

            view.UpdateAccessibility();
        }
    }
}
