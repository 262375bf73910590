/*
 * Wraps a single styled add-period button in a stack layout so that callers set a command and the
 * layout's width on the outer view. The inner button takes both from the layout through bindings,
 * so pressing it runs whatever command is assigned to this view.
 */
using System.Windows.Input;
using NormeZo.Commons.Components;
using NormeZo.Commons.Components.ZaltevanNativeButtons;
using Xamarin.Forms;
using static prinevio.Sources.Pages.Constants.UIConstants;
using static prinevio.Sources.Res.AppResources;
namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.List.Component
{
    public class ISAddPeriodButton : StackLayout
    {
        public ISAddPeriodButton()
        {
            var buttonAddPeriod = new ZaltevanNativeButton
            {
                BackgroundColor = STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_BACKGROUND_COLOR,
                PressedBackgroundColor = STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_PRESSED_BACKGROUND_COLOR,
                BorderColor = STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_BORDER_COLOR,
                PressedBorderColor = STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_PRESSED_BORDER_COLOR,
                NormalTextColor = STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_TEXT_COLOR,
                PressedTextColor = STATUS_UPDATE_DETAIL_IS_ADD_PERIOD_BUTTON_PRESSED_TEXT_COLOR,
                NormalIconSource = "status_update_work_period_add.png",
                PressedIconSource = "status_update_work_period_add.png",
                IconWidthRequest = 20,
                IconHeightRequest = 20,
                IconAlignment = IconAlignment.Right,
                IconPadding = new Thickness(0, 0, Device.RuntimePlatform == Device.iOS ? -17 : -7, 0),
                Padding = new Thickness(27, 0, 0, 0),
                Text = StatusUpdateISAddPeriod,
                FontSize = 14,
                FontFamily = FONT_FAMILY_LIGHT,
                BorderRadius = 3,
                BorderWidth = 1,
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            // Binding to this view's own Command property forwards any command set on the layout
            // to the inner button, including later replacements, without callers touching the
            // button.
            buttonAddPeriod.SetBinding(ZaltevanNativeButton.CommandProperty,
                new Binding(nameof(Command), source: this));
            // Keeps the button's requested width equal to the layout's measured width, so it is
            // resized again whenever the layout's Width changes after layout passes.
            buttonAddPeriod.SetBinding(WidthRequestProperty,
                new Binding(nameof(Width), source: this));

            Children.Add(buttonAddPeriod);

            // Stretches across the available width but stays anchored to the top.
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.Start;
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// The registered name "Command" matches the property used by the binding above. With no
        /// default given, the command is null until one is assigned.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(ISAddPeriodButton));
    }
}
