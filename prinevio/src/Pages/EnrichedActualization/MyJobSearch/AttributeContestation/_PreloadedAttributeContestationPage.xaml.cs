/*
 * Abstract base for a contestation page shown as an item of a popup multi-page. The constructor
 * resolves the view model, initialises it with the page configuration and shows the action button
 * only when the view model is editable. A view set through InternalContentView goes into
 * ContentContainer. The view model is told when the item appears or disappears, and it handles the
 * Android back button first.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Component.PopupPages;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public abstract partial class PreloadedAttributeContestationPage : PeContentPage, IPopupMultiPageItem
    {
        public static readonly BindableProperty InternalContentViewProperty =
            BindableProperty.Create(nameof(InternalContentView), typeof(View), typeof(PreloadedAttributeContestationPage), default(View), BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) => ((PreloadedAttributeContestationPage)bindable).ContentContainer.Content = (View)newValue);

        protected PreloadedAttributeContestationPage(AttributeContestationPageConfiguration pageConfig) : base(NormeZo.DI.DependencyResolver.Current.Resolve<PreloadedAttributeContestationPageViewModel>())
        {
            Vm.Init(pageConfig);
            InitializeComponent();
            // IsEditable is read after InitializeComponent, because ActionButton is only created
            // when the XAML loads.
            ActionButton.IsVisible = Vm.IsEditable;
        }

        public View InternalContentView
        {
            get { return (View)GetValue(InternalContentViewProperty); }
            set { SetValue(InternalContentViewProperty, value); }
        }

        protected PreloadedAttributeContestationPageViewModel Vm => Vm<PreloadedAttributeContestationPageViewModel>();

        public virtual void OnItemAppearing()
        {
            Vm?.OnItemAppearing();
            // En cas de "rerender" de la page, le focus sur le composant Titre est perdu
            // et le focus est repris par le composant "Label de statut"
            // Notre onglet principal étant le titre, nous lui donnons le focus
            NormeZo.UIComponents.Utils.Accessibility.AccessibilityUtils.FocusOnElement(NavBar);
        }

        public virtual void OnItemDisappearing()
        {
            Vm?.OnItemDisappearing();
        }

        public override bool OnAndroidBackButtonPressed()
        {
            // If the view model handles the press, the method returns true and the base handling
            // is skipped.
            if (Vm.HandleAndroidBackButton())
            {
                return true;
            }

            return base.OnAndroidBackButtonPressed();
        }
    }
}
