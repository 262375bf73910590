/*
 * Renders one status-update question as a question label, Yes and No toggle buttons, an optional
 * declaration text, and a tap on the whole view for editing. Each bindable property pushes its
 * value into the named XAML children through its change callback. A button tap does not set Answer
 * itself. It sends a StatusUpdateQuestionCommandParameter, holding the question and a lambda that
 * sets Answer, to YesCommand or NoCommand. When that lambda runs, the Answer callback reselects
 * the buttons. Question, DeclarationText and DeclarationAccessibilityText each rebuild the
 * accessibility name, whose content depends on whether a declaration makes the view tappable.
 */
using System;
using System.Windows.Input;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Questions.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateQuestion: ClickableContentView
    {
        /// <summary>
        /// Two-way, so the bound model picks up answers set through the button lambdas. Every
        /// change, including one coming from the model, resyncs both toggle buttons through
        /// UpdateToggleButtons.
        /// </summary>
        public static readonly BindableProperty AnswerProperty = 
            BindableProperty.Create(nameof(Answer), typeof(AnswerState), typeof(StatusUpdateQuestion),
                AnswerState.NOT_ANSWERED, BindingMode.TwoWay,
                null, null, (bindable, oldValue, newValue) =>
                {
                    StatusUpdateQuestion questionView = (StatusUpdateQuestion) bindable;
                    questionView.UpdateToggleButtons((AnswerState) newValue);
                });

        /// <summary>
        /// A null question clears the label through the null-conditional read. The edit tap
        /// parameter is rebuilt with the new question and a null callback, so a tap on the view
        /// hands the edit command the question but nothing that sets Answer.
        /// </summary>
        public static readonly BindableProperty QuestionProperty =
            BindableProperty.Create(nameof(Question), typeof(IStatusStatement), typeof(StatusUpdateQuestion),
                null, BindingMode.OneWay, validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    StatusUpdateQuestion statusUpdateQuestion = (StatusUpdateQuestion) bindable;
                    IStatusStatement question = (IStatusStatement) newValue;
                    statusUpdateQuestion.QuestionLabel.Text = question?.Question;
                    statusUpdateQuestion.ClickedCommandParameter = new StatusUpdateQuestionCommandParameter(question, null);
                    statusUpdateQuestion.InternalUpdateAccessibility();
                });

        /// <summary>
        /// The declaration both fills and gates the view: null or empty text hides its layout and
        /// turns IsTouchEnabled off. The accessibility name is rebuilt last because it reads
        /// IsTouchEnabled.
        /// </summary>
        public static readonly BindableProperty DeclarationTextProperty =
            BindableProperty.Create(nameof(DeclarationText), typeof(string), typeof(StatusUpdateQuestion),
                string.Empty, BindingMode.OneWay, validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    StatusUpdateQuestion questionView = (StatusUpdateQuestion) bindable;
                    string declarationText = (string) newValue;
                    questionView.DeclarationLabel.Text = declarationText;
                    
                    bool isDeclarationEmpty = string.IsNullOrEmpty(declarationText);
                    questionView.DeclarationTextLayout.IsVisible = !isDeclarationEmpty;
                    questionView.IsTouchEnabled = !isDeclarationEmpty;
                    questionView.InternalUpdateAccessibility();
                });
        
                
        /// <summary>
        /// Used only by InternalUpdateAccessibility in this class, so the spoken declaration can
        /// differ from the DeclarationText shown in DeclarationLabel.
        /// </summary>
        public static readonly BindableProperty DeclarationAccessibilityTextProperty =
            BindableProperty.Create(nameof(DeclarationAccessibilityText), typeof(string), typeof(StatusUpdateQuestion),
                string.Empty, BindingMode.OneWay, validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    StatusUpdateQuestion questionView = (StatusUpdateQuestion) bindable;
                    // Compares the boxed references, so the name is rebuilt whenever a different
                    // string object arrives.
                    if (oldValue != newValue)
                    {
                        questionView.InternalUpdateAccessibility();
                    }
                });

        /// <summary>
        /// The default EndAndExpand applies until a binding sets another value, and the callback
        /// copies each new value straight onto ButtonGrid.
        /// </summary>
        public static readonly BindableProperty ButtonsHorizontalOptionsProperty =
            BindableProperty.Create(nameof(ButtonsHorizontalOptions), typeof(LayoutOptions), typeof(StatusUpdateQuestion),
                LayoutOptions.EndAndExpand, BindingMode.OneWay, validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    StatusUpdateQuestion questionView = (StatusUpdateQuestion) bindable;
                    LayoutOptions layoutOptions = (LayoutOptions) newValue;
                    questionView.ButtonGrid.HorizontalOptions = layoutOptions;
                    // Only Center also changes vertical layout, pinning the question text to the
                    // top while the button grid fills the height. Other values leave the vertical
                    // options as they already are.
                    if (layoutOptions.Equals(LayoutOptions.Center))
                    {
                        questionView.QuestionLayoutText.VerticalOptions = LayoutOptions.Start;
                        questionView.ButtonGrid.VerticalOptions = LayoutOptions.FillAndExpand;
                    }
                });

        public static readonly BindableProperty QuestionHorizontalTextAlignmentProperty =
            BindableProperty.Create(nameof(QuestionHorizontalTextAlignment), typeof(TextAlignment), typeof(StatusUpdateQuestion),
                TextAlignment.Start, BindingMode.OneWay, validateValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    StatusUpdateQuestion questionView = (StatusUpdateQuestion) bindable;
                    TextAlignment textAlignment = (TextAlignment) newValue;
                    questionView.QuestionLabel.HorizontalTextAlignment = textAlignment;
                    questionView.DeclarationLabel.HorizontalTextAlignment = textAlignment;
                    // Start and End both let the declaration layout fill the width, so the label's
                    // own alignment positions the text. Center instead centers the layout itself.
                    // Example: End gives FillAndExpand plus end-aligned label text.
                    switch (textAlignment)
                    {
                        case TextAlignment.Start:
                            questionView.DeclarationTextLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                            break;
                        case TextAlignment.Center:
                            questionView.DeclarationTextLayout.HorizontalOptions = LayoutOptions.CenterAndExpand;
                            break;
                        case TextAlignment.End:
                            questionView.DeclarationTextLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
                            break;
                    }
                    
                });
        
        /// <summary>
        /// The value is applied as the button grid's top padding only. For example, 8.0 gives
        /// Thickness(0, 8, 0, 0), leaving left, right and bottom at zero.
        /// </summary>
        public static readonly BindableProperty HorizontalSpacingProperty =
            BindableProperty.Create(nameof(HorizontalSpacing), typeof(double), typeof(StatusUpdateQuestion), 0.0,
                BindingMode.OneWay, validateValue: null, propertyChanged: (bindable, oldValue, newValue) =>
                {
                    StatusUpdateQuestion questionView = (StatusUpdateQuestion) bindable;
                    questionView.ButtonGrid.Padding = new Thickness(0,(double)newValue,0,0);
                });

        public static readonly BindableProperty YesCommandProperty =
            BindableProperty.Create(nameof(YesCommand), typeof(ICommand), typeof(StatusUpdateQuestion), null,
                BindingMode.OneWay, validateValue: null, propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((StatusUpdateQuestion) bindable).YesCommand = (ICommand) newValue;
                });


        public static readonly BindableProperty NoCommandProperty =
            BindableProperty.Create(nameof(NoCommand), typeof(ICommand), typeof(StatusUpdateQuestion), null,
                BindingMode.OneWay, validateValue: null, propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((StatusUpdateQuestion) bindable).NoCommand = (ICommand) newValue;
                });

        /// <summary>
        /// In propertyChanging, the incoming command is copied into the base view's ClickedCommand
        /// before the new value is stored. A tap on the whole view therefore runs it with the
        /// ClickedCommandParameter built in the Question callback.
        /// </summary>
        public static readonly BindableProperty EditCommandProperty =
            BindableProperty.Create(nameof(EditCommand), typeof(ICommand), typeof(StatusUpdateQuestion), null,
                BindingMode.OneWay, validateValue: null, propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((StatusUpdateQuestion) bindable).ClickedCommand = (ICommand) newValue;
                });

        /// <summary>
        /// Applied directly to ContentLayout, with Horizontal as the default.
        /// </summary>
        public static readonly BindableProperty OrientationProperty =
            BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(StatusUpdateQuestion),
                StackOrientation.Horizontal, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
                {
                    ((StatusUpdateQuestion) bindable).ContentLayout.Orientation = (StackOrientation) newValue;
                });

        /// <summary>
        /// InitializeComponent must run first because the following calls use XAML-named children
        /// such as YesButton and ClickableContentLayout.
        /// </summary>
        public StatusUpdateQuestion()
        {
            InitializeComponent();
            InitializeRadioButtons();
            InternalUpdateAccessibility();
        }

        /// <summary>
        /// Builds one name for the whole clickable layout from the question text and the spoken
        /// declaration, adding the edit label only while touch is enabled.
        /// </summary>
        private void InternalUpdateAccessibility()
        {
            // With no question there is nothing to announce, so the name is left as it was. This
            // is also what happens on the constructor call, because Question defaults to null.
            if (Question == null)
            {
                return;
            }
            
            if (IsTouchEnabled)
            {
                // In the tappable case the name lists the question, then the declaration, then the
                // edit hint, combined by the Join extension.
                ClickableContentLayout.AccessibilityName = new System.Collections.Generic.List<string>
                {
                    Question.Question,
                    DeclarationAccessibilityText,
                    AppResources.StatusUpdateQuestionAccessibilityEditLabel
                }.Join();
            }
            else
            {
                // Without touch the edit hint is dropped, so the name does not offer an action
                // that is switched off.
                ClickableContentLayout.AccessibilityName = new System.Collections.Generic.List<string>
                {
                    Question.Question,
                    DeclarationAccessibilityText
                }.Join();
            }
        }

        /// <summary>
        /// Derives both toggles from Answer alone. Traced: YES selects Yes and clears No, NO does
        /// the reverse, and NOT_ANSWERED clears both. The Selected checks skip setting a toggle to
        /// true when it is already selected.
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

        /// <summary>
        /// Wires each button to forward taps to an external command. The buttons' commands never
        /// set Answer or Selected themselves.
        /// </summary>
        private void InitializeRadioButtons()
        {
            YesButton.Command = new Command(() =>
            {
                // A tap on an already selected Yes does nothing, so the same answer is not sent
                // twice. YesCommand is called without a null check, so it must be bound before the
                // button is tapped.
                if (YesButton.Selected == false)
                {
                    StatusUpdateQuestionCommandParameter parameter =
                        new StatusUpdateQuestionCommandParameter(Question, () => { Answer = AnswerState.YES; });
                    if (YesCommand.CanExecute(parameter))
                    {
                        YesCommand.Execute(parameter);
                    }
                }
            });
            // The gesture shares the button's command, so both touch targets behave the same,
            // including the already-selected check.
            YesButtonGesture.ClickedCommand = YesButton.Command;

            NoButton.Command = new Command(() =>
            {
                // Same flow as Yes: ignored when No is already selected, otherwise NoCommand gets
                // the question and a lambda that sets Answer to NO. NoCommand must also be bound
                // before a tap.
                if (NoButton.Selected == false)
                {
                    StatusUpdateQuestionCommandParameter parameter =
                        new StatusUpdateQuestionCommandParameter(Question, () => { Answer = AnswerState.NO; });
                    if (NoCommand.CanExecute(parameter))
                    {
                        NoCommand.Execute(parameter);
                    }
                }
            });
            NoButtonGesture.ClickedCommand = NoButton.Command;
        }

        /// <summary>
        /// Written by bindings and by the button lambdas, and every change reselects the toggles
        /// through the property callback.
        /// </summary>
        public AnswerState Answer
        {
            get => (AnswerState) GetValue(AnswerProperty);
            set => SetValue(AnswerProperty, value);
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
        /// Setting this goes through EditCommandProperty's propertyChanging callback, which also
        /// replaces the base view's ClickedCommand.
        /// </summary>
        public ICommand EditCommand
        {
            get => (ICommand) GetValue(EditCommandProperty);
            set => SetValue(EditCommandProperty, value);
        }

        public StackOrientation Orientation
        {
            get => (StackOrientation) GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// Setting Question resets ClickedCommandParameter, so the edit command always receives the
        /// current question.
        /// </summary>
        public IStatusStatement Question
        {
            get => (IStatusStatement) GetValue(QuestionProperty);
            set => SetValue(QuestionProperty, value);
        }

        public string DeclarationText
        {
            get => (string) GetValue(DeclarationTextProperty);
            set => SetValue(DeclarationTextProperty, value);
        }

        public string DeclarationAccessibilityText
        {
            get => (string) GetValue(DeclarationAccessibilityTextProperty);
            set => SetValue(DeclarationAccessibilityTextProperty, value);
        }

        public LayoutOptions ButtonsHorizontalOptions
        {
            get => (LayoutOptions) GetValue(ButtonsHorizontalOptionsProperty);
            set => SetValue(ButtonsHorizontalOptionsProperty, value);
        }

        public TextAlignment QuestionHorizontalTextAlignment
        {
            get => (TextAlignment) GetValue(QuestionHorizontalTextAlignmentProperty);
            set => SetValue(QuestionHorizontalTextAlignmentProperty, value);
        }

        /// <summary>
        /// Sets the top padding of ButtonGrid through its property callback.
        /// </summary>
        public double HorizontalSpacing
        {
            get => (double) GetValue(HorizontalSpacingProperty);
            set => SetValue(HorizontalSpacingProperty, value);
        }
    }
}
