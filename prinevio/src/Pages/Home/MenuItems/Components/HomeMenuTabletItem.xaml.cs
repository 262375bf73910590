/*
 * Supplies the tablet variant of a home menu tile, a XAML-backed view whose named elements are
 * handed to HomeMenuTabletItemBase through overridden Internal properties. Each getter returns the
 * element of the matching name, so the base class works against these abstract slots while this
 * partial class binds them to the controls that InitializeComponent creates.
 */
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Components
{
    public partial class HomeMenuTabletItem : HomeMenuTabletItemBase
    {
        #region Fields

        #region Internal

        /// <summary>
        /// No getter caches its element; each reads the named element on every access.
        /// </summary>
        protected override StackLayout InternalPrimaryLoadingIndicator
        {
            get => PrimaryLoadingIndicator;
        }

        protected override StackLayout InternalPrimaryLayout
        {
            get => PrimaryLayout;
        }

        protected override ZaltevanGestureView InternalPrimaryGestureView
        {
            get => PrimaryGestureView;
        }

        protected override Label InternalPrimaryLoadingMessage
        {
            get => PrimaryLoadingMessage;
        }

        protected override Label InternalPrimaryTitleLabel
        {
            get => PrimaryTitleLabel;
        }

        /// <summary>
        /// Status and information texts are typed as UILabel, while title, loading and action texts
        /// use the plain Xamarin.Forms Label.
        /// </summary>
        protected override UILabel InternalStatusTextLabel
        {
            get => StatusTextLabel;
        }
        
        protected override UILabel InternalInformationTextLabel
        {
            get => InformationTextLabel;
        }

        protected override UILabel InternalInformationsComplementaryTextLabel
        {
            get => InformationsComplementaryTextLabel;
        }

        protected override Label InternalActionTextLabel
        {
            get => ActionTextLabel;
        }

        protected override StackLayout InternalActionTextContainer
        {
            get => ActionTextContainer;
        }

        protected override Image InternalPrimaryIconImage
        {
            get => PrimaryIconImage;
        }

        protected override HomeMicroTileItem InternalSecondaryMicroTileItem
        {
            get => SecondaryMicroTileItem;
        }

        protected override Image InternalNotifIconImage
        {
            get => NotifIconImage;
        }

        #endregion

        #endregion

        #region Constructors & Destructor
        
        public HomeMenuTabletItem() 
        {
            // Builds the XAML tree and assigns the named elements. The overrides above return null
            // until this has run, including during the base constructor, which executes first.
            InitializeComponent();
        }

        #endregion

    }
}
