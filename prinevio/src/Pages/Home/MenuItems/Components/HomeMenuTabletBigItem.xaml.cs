/*
 * Binds a tablet home menu tile's XAML layout to its base type: the constructor builds the
 * elements declared in markup, and each override returns one of those named elements so members of
 * HomeMenuTabletItemBase reach them through this layout.
 */
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Home.MenuItems.Components
{
    public partial class HomeMenuTabletBigItem : HomeMenuTabletItemBase
    {
        public HomeMenuTabletBigItem()
        {
            // Must run first, because it creates the named elements; until it has run, the
            // overridden properties below return null.
            InitializeComponent();
        }

        /// <summary>
        /// Each property hands out the live element, not a copy, so changes made through it show on
        /// screen.
        /// </summary>
        protected override StackLayout InternalPrimaryLoadingIndicator => PrimaryLoadingIndicator;
        protected override StackLayout InternalPrimaryLayout => PrimaryLayout;
        protected override ZaltevanGestureView InternalPrimaryGestureView => PrimaryGestureView;
        protected override Label InternalPrimaryLoadingMessage => PrimaryLoadingMessage;
        protected override Label InternalPrimaryTitleLabel => PrimaryTitleLabel;
        protected override UILabel InternalStatusTextLabel => StatusTextLabel;
        protected override UILabel InternalInformationTextLabel => InformationTextLabel;
        protected override UILabel InternalInformationsComplementaryTextLabel => InformationsComplementaryTextLabel;
        protected override Label InternalActionTextLabel => ActionTextLabel;
        protected override StackLayout InternalActionTextContainer => ActionTextContainer;
        protected override Image InternalPrimaryIconImage => PrimaryIconImage;
        protected override HomeMicroTileItem InternalSecondaryMicroTileItem => SecondaryMicroTileItem;
        protected override Image InternalNotifIconImage => NotifIconImage;
    }
}
