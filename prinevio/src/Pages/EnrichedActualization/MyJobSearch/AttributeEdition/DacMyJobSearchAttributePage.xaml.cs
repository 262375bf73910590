/*
 * Abstract base page for editing one job search attribute, used as an item of a multi-page popup.
 * Subclasses supply their editor through InternalContentView, whose change handler places it
 * inside the ContentContainer declared in the XAML. Popup appear and disappear notifications and
 * the Android back button are forwarded to the view model, which can consume a back press before
 * the base page handles it.
 */
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Component.PopupPages;
using NormeZo.UIComponents.Utils.Accessibility;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition
{
    public abstract partial class DacMyJobSearchAttributePage : PeContentPage, IPopupMultiPageItem
    {
        public static readonly BindableProperty InternalContentViewProperty =
            BindableProperty.Create(
                nameof(InternalContentView),
                typeof(View),
                typeof(DacMyJobSearchAttributePage),
                propertyChanged: (bindable, oldValue, newValue) => (bindable as DacMyJobSearchAttributePage).ContentContainer.Content = newValue as View);

        public View InternalContentView
        {
            get { return (View) GetValue(InternalContentViewProperty); }
            set { SetValue(InternalContentViewProperty, value); }
        }

        protected DacMyJobSearchAttributePage(IDacMyJobSearchAttributeViewModel viewModel) : base(viewModel)
        {
            // Creates ContentContainer and NavBar, which the content handler and OnItemAppearing
            // use.
            InitializeComponent();
        }

        /// <summary>
        /// Resolved from the base page on each access rather than cached.
        /// </summary>
        private IDacMyJobSearchAttributeViewModel Vm => Vm<IDacMyJobSearchAttributeViewModel>();

        public virtual void OnItemAppearing()
        {
            Vm?.OnItemAppearing();
            // Focus moves to the navigation bar after the view model is notified, each time the
            // item appears.
            AccessibilityUtils.FocusOnElement(NavBar);
        }

        public virtual void OnItemDisappearing()
        {
            Vm?.OnItemDisappearing();
        }

        public override bool OnAndroidBackButtonPressed()
        {
            // True means the view model consumed the press, so the base page's default handling is
            // skipped.
            if (Vm.HandleAndroidBackButton())
            {
                return true;
            }

            return base.OnAndroidBackButtonPressed();
        }
    }
}
