/*
 * Tappable row for an attestation period that shows a title and a check icon marking the
 * highlighted state. Each bindable property's propertyChanging callback pushes the incoming value
 * into a XAML child or into a private field. The constructor hooks the base gesture's
 * TouchUpCommand to an internal command. A tap first raises onItemTapped with this item and then
 * runs the bound Command with the bound CommandParameter. Highlight changes also go out through
 * HighligthChanged.
 */
using System;
using System.Windows.Input;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Attestations.Component
{
    public partial class AttestationPeriodItem : ZaltevanGestureView, IHighlightableView
    {
        /// <summary>
        /// Starts with an empty delegate, so it can be raised with no subscribers and no null
        /// check.
        /// </summary>
        public event Action<bool> HighligthChanged = delegate { };

        public event Action<AttestationPeriodItem> onItemTapped = delegate {};

        /// <summary>
        /// Copies of Command and CommandParameter, written by their propertyChanging callbacks so
        /// the tap handler can use them directly.
        /// </summary>
        ICommand _touchUpCommand;
        object _touchUpCommandParameter;

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            propertyName: "Title",
            returnType: typeof(string),
            declaringType: typeof(AttestationPeriodItem),
            defaultBindingMode: BindingMode.OneWay,
            defaultValue: default(string),
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                ((AttestationPeriodItem)bindable).TitleText.Text = (string)newValue;
            });

        public static readonly BindableProperty HighlightedProperty = BindableProperty.Create(
            propertyName: "Highlighted",
            returnType: typeof(bool),
            declaringType: typeof(AttestationPeriodItem),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanging: HandleHighlightPropertyChanged);

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            propertyName: "Command",
            returnType: typeof(ICommand),
            declaringType: typeof(AttestationPeriodItem),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                ((AttestationPeriodItem)bindable)._touchUpCommand = (ICommand)newValue;
            });

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
			propertyName: "CommandParameter",
            returnType: typeof(object),
			declaringType:typeof(AttestationPeriodItem), 
			defaultValue:default(object), 
			defaultBindingMode: BindingMode.OneWay,
			propertyChanging: (bindable, oldValue, newValue) => 
			{
				((AttestationPeriodItem)bindable)._touchUpCommandParameter = newValue;
			});


        public AttestationPeriodItem()
        {
            InitializeComponent();
            // The itemCommand getter builds a new Command on every read; reading it once here
            // gives one instance for the item's lifetime.
            TouchUpCommand = itemCommand;
        }

        ICommand itemCommand => new Command(obj => 
        {
            // Listeners hear about the tap before the bound command runs; with no Command bound,
            // only this event fires.
            onItemTapped(this);
            _touchUpCommand?.Execute(_touchUpCommandParameter);
        });

        public string Title 
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public bool Highlighted
        {
            get => (bool)GetValue(HighlightedProperty);
            set => SetValue(HighlightedProperty, value);
        }

        public ICommand Command 
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        static void HandleHighlightPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

            var view = (AttestationPeriodItem)bindable;

            // The incoming value drives both the icon and the listeners: setting Highlighted to
            // true shows CheckIcon and raises HighligthChanged(true).
            view.CheckIcon.IsVisible = (bool)newValue;
            view.HighligthChanged((bool)newValue);
        }
    }
}
