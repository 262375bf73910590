/*
 * Shows one compensation payment entry whose help gesture runs a bound command. The command
 * arrives through the HelpCommand bindable property and is copied onto HelpGestureView. The item's
 * binding context is passed to that command as its parameter.
 */
using System.Windows.Input;
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Compensation.Payments.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompensationPaymentsItem : ContentView
    {
        /// <summary>
        /// Its change callback is the only place the command reaches the gesture view, so setting
        /// HelpCommand alone rewires touch-up.
        /// </summary>
        public static readonly BindableProperty HelpCommandProperty = BindableProperty.Create(propertyName: "HelpCommand",
            returnType: typeof(ICommand),
            declaringType: typeof(CompensationPaymentsItem),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                // The cast throws if HelpGestureView is not a ZaltevanGestureView.
                var control = (ZaltevanGestureView)((CompensationPaymentsItem)bindable).HelpGestureView;
                control.TouchUpCommand = (ICommand)newValue;
            }
        );

        public ICommand HelpCommand
        {
            set => SetValue(HelpCommandProperty, value);
            get => (ICommand)GetValue(HelpCommandProperty);
        }

        public CompensationPaymentsItem()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // This runs on every context change, so the parameter always matches the current data.
            HelpGestureView.TouchUpCommandParameter = BindingContext;
        }
    }
}
