using System;
using System.Collections;

using prinevio.Sources.Pages.Constants;

using NormeZo.Commons.Components;
using NormeZo.Commons.Converters.ItemConverters;

using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component
{
    /// <summary>
    /// Selecteur de segment
    /// </summary>
    public partial class SegmentedButtonSelector : StackLayout
    {
        /// <summary>
        /// Identification de la propriété <see cref="SelectedItem"/>
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
            nameof(SelectedItem),
            typeof(object),
            typeof(SegmentedButtonSelector),
            null,
            BindingMode.TwoWay);

        /// <summary>
        /// Identification de la propriété <see cref="Segments"/>
        /// </summary>
        public static readonly BindableProperty SegmentsProperty = BindableProperty.Create(
            nameof(Segments),
            typeof(IList),
            typeof(SegmentedButtonSelector),
            null,
            BindingMode.TwoWay);

        /// <summary>
        /// Identification de la propriété <see cref="ItemConverter"/>
        /// </summary>
        public static readonly BindableProperty ItemConverterProperty = BindableProperty.Create(
            nameof(ItemConverter),
            typeof(IObjectToStringConverter),
            typeof(SegmentedButtonSelector),
            null,
            BindingMode.TwoWay);

        /// <summary>
        /// Identification de la propriété <see cref="Label"/>
        /// </summary>
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(
            nameof(Label),
            typeof(string),
            typeof(SegmentedButtonSelector),
            string.Empty,
            BindingMode.OneWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                ((SegmentedButtonSelector)bindable).MyLabel.Text = (string)newValue;
            });

        /// <summary>
        /// Identification de la propriété <see cref="ErrorMessage"/>
        /// </summary>
        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(
            nameof(ErrorMessage),
            typeof(string),
            typeof(SegmentedButtonSelector),
            string.Empty,
            BindingMode.OneWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                ((SegmentedButtonSelector)bindable).MyErrorMessage.Text = (string)newValue;
                ((SegmentedButtonSelector)bindable).MyErrorMessage.IsVisible = !string.IsNullOrWhiteSpace((string)newValue);
            });

        /// <summary>
        /// Quand la propriété <see cref="SelectedItem"/> change
        /// </summary>
        public event EventHandler<object> OnSelectedItemChanged = (a, b) => { };

        /// <summary>
        /// Initializes a new instance of the <see cref="SegmentedButtonSelector"/> class.
        /// </summary>
        public SegmentedButtonSelector()
        {
            // Must run first: it creates MyLabel, MyErrorMessage and MySegmentedButton, which the
            // lines below and the property callbacks use.
            this.InitializeComponent();
            // Pointing the inner button at this control makes the bindings below resolve against
            // this control's own properties. Without it, the button would inherit the page's
            // binding context and look for SelectedItem, Segments and ItemConverter there.
            this.MySegmentedButton.BindingContext = this;
            // No mode is given, so each of these bindings uses the default mode of the inner
            // button's property.
            this.MySegmentedButton.SetBinding(ZaltevanSegmentedButton.SelectedItemProperty, new Binding(nameof(this.SelectedItem)));
            this.MySegmentedButton.SetBinding(ZaltevanSegmentedButton.SegmentsProperty, new Binding(nameof(this.Segments)));
            this.MySegmentedButton.SetBinding(ZaltevanSegmentedButton.ItemConverterProperty, new Binding(nameof(this.ItemConverter)));
            // Forwards the inner button's selection to this control's listeners, with this control
            // as sender. The event starts with an empty handler, so Invoke never meets a null
            // delegate.
            this.MySegmentedButton.OnSelectedItemChanged += new ZaltevanSegmentedButton.ItemSelectionChanged(item => this.OnSelectedItemChanged.Invoke(this, item));
        }

        /// <summary>
        /// Message d'erreur du composant
        /// </summary>
        public string ErrorMessage
        {
            get => (string)this.GetValue(ErrorMessageProperty);
            // The change callback copies the text and shows the label only for non-blank text; for
            // example, null, "" or " " all hide it.
            set => this.SetValue(ErrorMessageProperty, value);
        }

        /// <summary>
        /// Label du composant
        /// </summary>
        public string Label
        {
            get => (string)this.GetValue(LabelProperty);
            // The change callback copies the value into MyLabel.
            set => this.SetValue(LabelProperty, value);
        }

        /// <summary>
        /// Objet sélectionné dans notre composant
        /// </summary>
        public object SelectedItem
        {
            get => this.GetValue(SelectedItemProperty);
            // The value reaches the inner button through the binding set in the constructor.
            set => this.SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Liste des des segments
        /// </summary>
        public IList Segments
        {
            get => (IList)this.GetValue(SegmentsProperty);
            set => this.SetValue(SegmentsProperty, value);
        }

        /// <summary>
        /// Converter d'item dans la liste de segment
        /// </summary>
        public IObjectToStringConverter ItemConverter
        {
            get => (IObjectToStringConverter)this.GetValue(ItemConverterProperty);
            set => this.SetValue(ItemConverterProperty, value);
        }
    }
}
