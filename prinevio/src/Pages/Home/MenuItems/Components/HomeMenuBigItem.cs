/*
 * Builds a large home menu tile from its compiled XAML layout and hands each named element to
 * HomeMenuItemWithActionsBase through overridden protected properties. The base type works only
 * through these properties, so this class adds layout, not behaviour.
 */
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Home.MenuItems.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeMenuBigItem : HomeMenuItemWithActionsBase
    {
        public HomeMenuBigItem()
        {
            // InitializeComponent assigns the named element fields; until it runs, every property
            // below returns null, so the base constructor must not read them.
            InitializeComponent();
        }

        /// <summary>
        /// Each override returns the field itself on every read, so the base type always acts on
        /// the live element.
        /// </summary>
        protected override StackLayout InternalPrimaryLoadingIndicator => PrimaryLoadingIndicator;

        protected override StackLayout InternalPrimaryLayout => PrimaryLayout;

        protected override ZaltevanGestureView InternalPrimaryGestureView => PrimaryGestureView;

        protected override Label InternalPrimaryLoadingMessage => PrimaryLoadingMessage;

        protected override Label InternalPrimaryTitleLabel => PrimaryTitleLabel;

        protected override NormeZo.UIComponents.Views.Labels.UILabel InternalStatusTextLabel => StatusTextLabel;

        protected override NormeZo.UIComponents.Views.Labels.UILabel InternalInformationTextLabel => InformationTextLabel;

        protected override NormeZo.UIComponents.Views.Labels.UILabel InternalInformationsComplementaryTextLabel => InformationsComplementaryTextLabel;

        protected override Label InternalActionTextLabel => ActionTextLabel;

        protected override StackLayout InternalActionTextContainer => ActionTextContainer;

        protected override Image InternalPrimaryIconImage => PrimaryIconImage;

        protected override HomeMicroTileItem InternalSecondaryMicroTileItem => SecondaryMicroTileItem;
    }
}
