/*
 * Code-behind for the popup frame defined in XAML: it hosts the popup's content view, exposes the
 * list of control views, and forwards sizing, spacing, icon and command settings to the close
 * button. The close button is shown only while both an icon source and a command are set. The
 * inner layout is resized to the container's height whenever the container reports a property
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Popups.Internal
{
    public partial class InternalPopupLayout
    {
        internal InternalPopupLayout()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == Device.Android)
            {
                // Add an empty TapGestureRecognizer to avoid popup closing
                // see https://forums.xamarin.com/discussion/comment/310104
                GestureRecognizers.Add(new TapGestureRecognizer());
            }

            // Applies the icon-and-command visibility rule to whatever state InitializeComponent
            // left behind.
            UpdateCloseButtonVisibility();

            // Any property change on Container, not only Height, triggers the resize.
            Container.PropertyChanged += ContainerOnPropertyChanged;
        }

        // To avoid touching background when popup is embed in a vertically scrollable container
        void ContainerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Given the flags set in XAML, a width of 1 is a proportion meaning full width, while
            // the height is absolute; a 400-unit-tall Container gives the layout the bounds (0, 0,
            // full width, 400).
            var rect = new Rectangle(0, 0, 1, Container.Height);
            SetLayoutBounds(Layout, rect);
            // Flags are from AbsoluteLayoutFlags.WidthProportional but must be accessed from the XAML to avoid Diagnostic trigger error
        }

        public View PopupContent
        {
            get => InternalContent.Content;
            set => InternalContent.Content = value;
        }

        /// <summary>
        /// Returns the layout's live children collection, so adding or removing views here changes
        /// what ControlsLayout displays.
        /// </summary>
        internal IList<View> Controls => ControlsLayout.Children;

        public void UpdateInternalContentPadding(Thickness padding) => InternalContent.Padding = padding;

        public void UpdateCloseButtonWidthRequest(double widthRequest) => CloseButton.WidthRequest = widthRequest;

        public void UpdateCloseButtonHeightRequest(double heightRequest) => CloseButton.HeightRequest = heightRequest;

        public void UpdateCloseButtonMargin(Thickness margin) => CloseButton.Margin = margin;

        public void UpdateCloseButtonPadding(Thickness padding) => CloseButton.Padding = padding;

        public void UpdateCloseButtonIconWidthRequest(double widthRequest) => CloseButtonIcon.WidthRequest = widthRequest;

        public void UpdateCloseButtonIconHeightRequest(double heightRequest) => CloseButtonIcon.HeightRequest = heightRequest;

        public void UpdateCloseButtonIconSource(ImageSource source)
        {
            CloseButtonIcon.Source = source;
            UpdateCloseButtonVisibility();
        }

        public void UpdateCloseButtonCommand(ICommand command)
        {
            CloseButton.ClickedCommand = command;
            UpdateCloseButtonVisibility();
        }

        void UpdateCloseButtonVisibility()
        {
            CloseButton.IsVisible = CloseButtonIcon.Source != null && CloseButton.ClickedCommand != null;
        }
    }
}
