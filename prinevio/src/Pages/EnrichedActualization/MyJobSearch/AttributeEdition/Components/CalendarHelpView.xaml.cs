/*
 * Shows a calendar help caption: the bindable Text property's change callback copies each new
 * string into TitleLabel, so binding or assigning Text updates the label.
 */
using System.Runtime.CompilerServices;
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.Components {
    public partial class CalendarHelpView : UIContentView {
        
        // ReSharper disable InconsistentNaming
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            propertyName: "Text",
            returnType: typeof(string),
            declaringType: typeof(CalendarHelpView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => {
                ((CalendarHelpView) bindable).TitleLabel.Text = (string) newValue;
            }
        );
        // ReSharper restore InconsistentNaming
        
        public CalendarHelpView() {
            InitializeComponent();
        }

        /// <summary>
        /// Since Text defaults to null and no callback runs for the default, TitleLabel keeps its
        /// XAML text until Text first receives a different value.
        /// </summary>
        public string Text {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
