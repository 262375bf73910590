/*
 * Code-behind for a page that resolves its view model from the dependency container, shows a
 * detail section based on the current answer, and validates detail fields when their pickers lose
 * focus. The constructor initializes the view model, builds the XAML, then attaches four handlers,
 * and RemoveListenersOnDispose detaches those same four. The scroll content padding follows the
 * scroll view's width.
 */
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using System.ComponentModel;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.StatusUpdate.Declaration;

namespace prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration
{
    public partial class DacMaintainRegistrationPage : PeContentPage, IPageWithNavigationBarWithSubtitle
    {
        private const double SCROLL_CONTENT_TABLET_VERTICAL_PADDING = 15;
    
         /// <summary>
         /// Tolerance for comparing double paddings, so a top padding already at 15 is not
         /// reassigned on every size change.
         /// </summary>
         private const double EPSILON = 0.0001;

        public DacMaintainRegistrationPage() : base(DependencyResolver.Current.Resolve<IDacMaintainRegistrationViewModel>())
        {
            Vm.Init();

            InitializeComponent();


            NavigationPage.SetHasNavigationBar(this, false);


            // Sets the initial expanded state from the current answer; it must follow
            // InitializeComponent because DetailExpandableView is created there.
            ManageExpandableView();
            MyScrollView.SizeChanged += HandleOnHeaderContentLayoutSizeChanged;
            DatePicker.Unfocused += HandleOnUnfocusedDate;
            ReasonPicker.Unfocused += HandleUnfocusedReason;
            Vm.PropertyChanged += HandleOnVmPropertyChanged;
        }

        public new IDacMaintainRegistrationViewModel Vm => base.Vm<IDacMaintainRegistrationViewModel>();

        public NavigationBarWithSubtitle GetNavigationBar()
        {
            return MyNavigationBar;
        }

        /// <summary>
        /// False when the view model, its Question or the answer detail is null, so both unfocus
        /// handlers skip validation in those cases.
        /// </summary>
        private bool PeriodIsNotNull => Vm?.Question?.AnswerDetail != null;

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            MyScrollView.SizeChanged -= HandleOnHeaderContentLayoutSizeChanged;
            DatePicker.Unfocused -= HandleOnUnfocusedDate;
            ReasonPicker.Unfocused -= HandleUnfocusedReason;
            Vm.PropertyChanged -= HandleOnVmPropertyChanged;
        }


        private void HandleOnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to "Answer" re-evaluates the detail section; all other notifications
            // are ignored.
            if (e.PropertyName.Equals("Answer"))
            {
                ManageExpandableView();
            }
        }

        private void ManageExpandableView()
        {
            // The detail section is expanded only for a NO answer; any other state, including an
            // unset one, collapses it.
            if (Vm.Answer == AnswerState.NO)
            {
                DetailExpandableView.Expand(true);
                return;
            }
            DetailExpandableView.Collapse(true);
        }


        void HandleOnUnfocusedDate(object sender, FocusEventArgs e)
        {
            if (PeriodIsNotNull)
            {
                Vm.Question.AnswerDetail.StartDate.Validate();
            }
        }

        void HandleUnfocusedReason(object sender, FocusEventArgs e)
        {
            if (PeriodIsNotNull)
            {
                Vm.Question.AnswerDetail.Reason.Validate();
            }
        }

        private void HandleOnHeaderContentLayoutSizeChanged(object sender, System.EventArgs e)
        {
            // When wider than the tablet limit, top and bottom padding become 15.
            if (MyScrollView.Width > UIConstants.MAX_WIDTH_TABLET)
            {
                if (System.Math.Abs(ScrollContent.Padding.Top - SCROLL_CONTENT_TABLET_VERTICAL_PADDING) > EPSILON)
                {
                    ScrollContent.Padding = new Thickness(ScrollContent.Padding.Left, SCROLL_CONTENT_TABLET_VERTICAL_PADDING, ScrollContent.Padding.Right, SCROLL_CONTENT_TABLET_VERTICAL_PADDING);
                }
            }
            else
            {
                // Narrow layouts reset to top 0 and bottom 10 only when top is above 0, so a top
                // already at 0 leaves the bottom padding unchanged.
                if (ScrollContent.Padding.Top > 0)
                {
                    ScrollContent.Padding = new Thickness(ScrollContent.Padding.Left, 0, ScrollContent.Padding.Right, 10);
                }
            }
        }
    }
}
