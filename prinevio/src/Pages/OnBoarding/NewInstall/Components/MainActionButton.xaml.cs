/*
 * Shows one of two buttons, depending on whether the onboarding flow is on its last page, and
 * passes the bound commands straight to those buttons. IsLastPage switches which button is
 * visible, and each command property, when it changes, is copied into the matching button's
 * ClickedCommand.
 */
using System.Windows.Input;
using prinevio.Sources.Res;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.OnBoarding.NewInstall.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainActionButton : ContentView
    {
        /// <summary>
        /// UpdateIsLastPage runs only when IsLastPage changes value, so the buttons keep their
        /// starting visibility until the first change from the default false.
        /// </summary>
        public static readonly BindableProperty IsLastPageProperty =
            BindableProperty.Create(nameof(IsLastPage), typeof(bool), typeof(MainActionButton), false, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((MainActionButton) bindable).UpdateIsLastPage());
        
        /// <summary>
        /// The new command is assigned directly to the button, so setting null also clears the
        /// button's command.
        /// </summary>
        public static readonly BindableProperty NextPageCommandProperty =
            BindableProperty.Create(nameof(NextPageCommand), typeof(ICommand), typeof(MainActionButton), null, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((MainActionButton) bindable).NextPageButton.ClickedCommand = (ICommand) newValue);

        public static readonly BindableProperty LastPageCommandProperty =
            BindableProperty.Create(nameof(LastPageCommand), typeof(ICommand), typeof(MainActionButton), null, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((MainActionButton) bindable).LastPageButton.ClickedCommand = (ICommand) newValue);

        public MainActionButton()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which creates NextPageButton. The pressed
            // color is derived from the background, so the background has to be set first.
            NextPageButton.BackgroundColor = DSConstants.SUMMER_SKY_COLOR;
            NextPageButton.PressedColor = NextPageButton.BackgroundColor.GetPressedColor();
        }

        private void UpdateIsLastPage()
        {
            // The two buttons are always set opposite to each other, so exactly one is shown.
            NextPageButton.IsVisible = !IsLastPage;
            LastPageButton.IsVisible = IsLastPage;
        }

        public bool IsLastPage
        {
            get => (bool) GetValue(IsLastPageProperty);
            set => SetValue(IsLastPageProperty, value);
        }

        public ICommand NextPageCommand
        {
            get => (ICommand) GetValue(NextPageCommandProperty);
            set => SetValue(NextPageCommandProperty, value);
        }

        public ICommand LastPageCommand
        {
            get => (ICommand) GetValue(LastPageCommandProperty);
            set => SetValue(LastPageCommandProperty, value);
        }
    }
}
