/*
 * Shows a caption and a bulleted list of attachments in a Xamarin.Forms stack. Each bindable
 * property's change callback copies the new value into a named child view from the XAML layout.
 * The two content callbacks also make the surrounding layout a single accessible element whose
 * spoken name matches what is shown.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.Components
{
	public partial class DacAttachmentItem : StackLayout
    {
		/// <summary>
		/// The name string must stay equal to the Justificatories property name, because bindings
		/// find the property by that name.
		/// </summary>
		public static readonly BindableProperty JustificatoriesProperty =
            BindableProperty.Create("Justificatories",
                typeof(IEnumerable<DacAttachmentData>), typeof(DacAttachmentItem), default(IEnumerable<DacAttachmentData>),
				BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
                {
                    var view = (DacAttachmentItem)bindable;
                    // The label shows the bulleted text as built, and only the accessible name set
                    // below goes through FormatAccessible.
                    var data = ((IEnumerable<DacAttachmentData>)newValue).BuildAttachmentListWithBullet();
                    view.SupportsLabel.Text = data;
                    // Marking the containing layout rather than the label lets a screen reader
                    // announce the whole list as one element.
                    AutomationProperties.SetIsInAccessibleTree(view.SupportsLayout, true);
                    AutomationProperties.SetName(view.SupportsLayout, data?.ToString().FormatAccessible());
                });

        public IEnumerable<DacAttachmentData> Justificatories
        {
			get { return (IEnumerable<DacAttachmentData>)GetValue(JustificatoriesProperty); }
            set { SetValue(JustificatoriesProperty, value); }
        }

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text),
                typeof(string), typeof(DacAttachmentItem), default(string),
                BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
                {
                    var view = (DacAttachmentItem)bindable;
                    var data = (string) newValue;
                    view.TextLabel.Text = data;
                    AutomationProperties.SetIsInAccessibleTree(view.TextLayout, true);
                    AutomationProperties.SetName(view.TextLayout, data);
                });

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle),
                typeof(Style), typeof(DacAttachmentItem), default(Style),
                BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
                {
                    var label = (DacAttachmentItem)bindable;
                    // Only the text label is restyled, so the attachment label keeps its XAML
                    // style.
                    label.TextLabel.Style = (Style)newValue;
                });

        public Style TextStyle
		{
			get { return (Style)GetValue(TextStyleProperty); }
			set { SetValue(TextStyleProperty, value); }
		}

        public DacAttachmentItem ()
		{
			// Creates the named child views that every property callback writes to.
			InitializeComponent ();
		}
	}
}
