/*
 * Builds the status-update questions page: the constructor resolves a
 * StatusUpdateQuestionsViewModel from the dependency container and hands it to the base page, then
 * loads the XAML and hides the navigation bar. It then wires the worked question control in code,
 * binding it either to the periodic-work properties or to the regular work properties, depending
 * on the view model.
 */
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using NormeZo.UIComponents.Views.ContentViews;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.StatusUpdate.Components;
using prinevio.Sources.Pages.StatusUpdate.Questions.Component;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Questions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateQuestionsPage : PeContentPage
    {
        public StatusUpdateQuestionsPage() : base(DependencyResolver.Current.Resolve<StatusUpdateQuestionsViewModel>())
        {
            // Creates the XAML-named workedQuestion control, so it must run before
            // InitializeWorkedQuestion, which would otherwise find that field null.
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            InitializeWorkedQuestion();
        }

        private void InitializeWorkedQuestion()
        {
            // The branch is chosen once, at construction; if IsPeriodicShowbizWorker changes
            // afterwards, the bindings stay as first set.
            if (Vm.IsPeriodicShowbizWorker)
            {
                workedQuestion.SetBinding(StatusUpdateQuestion.AnswerProperty, nameof(Vm.WorkedPeriodicallyAnswer));
                // This nested path is a string because nameof cannot express it, so the compiler
                // will not catch a renamed property here.
                workedQuestion.SetBinding(StatusUpdateQuestion.QuestionProperty, "CurrentDeclaration.WorkedPeriodically");
                workedQuestion.SetBinding(StatusUpdateQuestion.DeclarationTextProperty, nameof(Vm.WorkedPeriodicallyDeclarationText));
                workedQuestion.SetBinding(StatusUpdateQuestion.DeclarationAccessibilityTextProperty, nameof(Vm.WorkedPeriodicallyDeclarationAccessibilityText));
                workedQuestion.SetBinding(StatusUpdateQuestion.YesCommandProperty, nameof(Vm.YesCommand));
                workedQuestion.SetBinding(StatusUpdateQuestion.NoCommandProperty, nameof(Vm.NoCommand));
                workedQuestion.SetBinding(StatusUpdateQuestion.EditCommandProperty, nameof(Vm.EditCommand));
            }
            else
            {
                workedQuestion.SetBinding(StatusUpdateQuestion.AnswerProperty, nameof(Vm.WorkedAnswer));
                workedQuestion.SetBinding(StatusUpdateQuestion.QuestionProperty, "CurrentDeclaration.Worked");
                workedQuestion.SetBinding(StatusUpdateQuestion.DeclarationTextProperty, nameof(Vm.WorkedDeclarationText));
                workedQuestion.SetBinding(StatusUpdateQuestion.DeclarationAccessibilityTextProperty, nameof(Vm.WorkedDeclarationAccessibilityText));
                // Both branches bind the same three commands; only the answer, question and
                // declaration texts differ.
                workedQuestion.SetBinding(StatusUpdateQuestion.YesCommandProperty, nameof(Vm.YesCommand));
                workedQuestion.SetBinding(StatusUpdateQuestion.NoCommandProperty, nameof(Vm.NoCommand));
                workedQuestion.SetBinding(StatusUpdateQuestion.EditCommandProperty, nameof(Vm.EditCommand));

            }
        }

        /// <summary>
        /// Typed shortcut to the view model given to the base constructor; used above for both the
        /// branch test and the binding names.
        /// </summary>
        public StatusUpdateQuestionsViewModel Vm => Vm<StatusUpdateQuestionsViewModel>();
    }
}
