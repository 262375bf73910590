/*
 * Shows a full-screen page that promotes a partner app. Its labels, icons, title and button styles
 * are filled from a content object chosen by the partner value. A persistent settings counter
 * records how often each promotion has been shown. The constructor must call Init before touching
 * any named control, because InitializeComponent creates them. Pressing back runs the view model's
 * close command, and disposal releases listeners before disposing the view model.
 */
using System;
using Autofac;
using GalaSoft.MvvmLight.Helpers;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.PromotePartnerApp.ContentView;
using Plugin.Settings.Abstractions;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.PromotePartnerApp
{
    public partial class PromotePartnerAppPage : PeContentPage
    {
        /// <summary>
        /// The starting count when no value is stored yet, so the first display writes 1.
        /// </summary>
        private const int DEFAULT_COUNTER_VALUE = 0;

        /// <summary>
        /// Counter used to sign the preferences that counts the number of nbOffersAppear
        /// </summary>
        public const string NB_OFFERS_APPEAR_KEY = "nbOffersAppear";    

        /// <summary>
        /// Counter used to sign the preferences that counts the number of nbEventsAppear
        /// </summary>
        public const string NB_EVENTS_APPEAR_KEY = "nbEventsAppear";

        public PromotePartnerAppViewModel Vm
        {
            get { return Vm<PromotePartnerAppViewModel>(); }
        }

        /// <summary>
        /// Only builds the layout, so the controls keep the values set in the XAML and no counter
        /// is changed.
        /// </summary>
        public PromotePartnerAppPage() : base(App.Locator.PromotePartnerApp)
        {
            Init();
        }

        public PromotePartnerAppPage(AppPartners appToPromote) : base(App.Locator.PromotePartnerApp)
        {
            Vm.CurrentAppPartner = appToPromote;
            // Must come before the control assignments below, since those controls exist only
            // after InitializeComponent runs.
            Init();
            var settings = DependencyResolver.Current.Resolve<ISettings>();

            IPromoteAppPageContent content = null;
            if (appToPromote == AppPartners.PROMOTE_PE_OFFERS)
            {
                content = new PromotePeOffersPageContent();
                // Reads, increments and writes back, so a stored 2 becomes 3 and a missing key
                // becomes 1.
                settings.AddOrUpdateValue(NB_OFFERS_APPEAR_KEY, settings.GetValueOrDefault(NB_OFFERS_APPEAR_KEY, DEFAULT_COUNTER_VALUE) + 1);
            }
            else if (appToPromote == AppPartners.PROMOTE_PE_EVENTS)
            {
                content = new PromotePeEventPageContent();
                settings.AddOrUpdateValue(NB_EVENTS_APPEAR_KEY, settings.GetValueOrDefault(NB_EVENTS_APPEAR_KEY, DEFAULT_COUNTER_VALUE) + 1);
            }

            // The converter's result is cast to FormattedString, so it must return that type or
            // the cast throws.
            DescriptionLabel1.FormattedText = (FormattedString) labelConverter.Convert(content.DescriptionLabel1, null, null, null);
            DescriptionLabel2.FormattedText = (FormattedString) labelConverter.Convert(content.DescriptionLabel2, null, null, null);
            DescriptionLabel3.FormattedText = (FormattedString)labelConverter.Convert(content.DescriptionLabel3, null, null, null);

            DescriptionIcon1.Source = content.DescriptionIcon1;
            DescriptionIcon2.Source = content.DescriptionIcon2;
            DescriptionIcon3.Source = content.DescriptionIcon3;
            // Each icon gets its own size from the content object.
            DescriptionIcon1.WidthRequest = content.Icon1Width;
            DescriptionIcon1.HeightRequest = content.Icon1Height;

            DescriptionIcon2.WidthRequest = content.Icon2Width;
            DescriptionIcon2.HeightRequest = content.Icon2Height;
            DescriptionIcon3.WidthRequest = content.Icon3Width;
            DescriptionIcon3.HeightRequest = content.Icon3Height;
            PromoteAppTitle.Text = content.Title;
            PromoteAppTitle.TextColor = content.TitleTextColor;
            PromoteAppIcon.Source = content.AppIcon;
            PromoteAppIcon.WidthRequest = content.AppIconWidth;
            PromoteAppIcon.HeightRequest = content.AppIconHeight;
            LaterButton.Style = content.LaterButtonStyle;
            DownloadButton.Style = content.DownloadButtonStyle;
        }

        protected override bool OnBackButtonPressed()
        {
            Vm.CloseCommand.Execute(null);
            // Returning false leaves the back press unhandled, so default back navigation still
            // runs after the close command.
            return false;
        }

        private void Init()
        {
            InitializeComponent();
            // Hides the navigation bar for this page when it is shown inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// To be called before the page is removed
        /// </summary>
        public override void RemoveListenersOnDispose()
        {
            // Base listeners are removed first, then the view model is disposed.
            base.RemoveListenersOnDispose();
            Vm.Dispose();
        }
    }
}
