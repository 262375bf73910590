/*
 * Shows one postal attachment entry, with an address label and a list of supporting documents,
 * each with accessibility text. Setting Item is the usual entry point: its change callback copies
 * the item's JustificatoryAddress and Attachments into Address and Justificatories. Their own
 * callbacks then update the visible controls and the screen-reader names.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.EnrichedActualization.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DacPostalAttachmentItem : StackLayout
	{
		/// <summary>
		/// Changing Address sets the label text and names the surrounding layout with the caption
		/// resource joined to the same formatted address, so a screen reader hears the caption and
		/// then the address.
		/// </summary>
		public static readonly BindableProperty AddressProperty = BindableProperty.Create(
			nameof(Address), typeof(IEnumerable<string>), typeof(DacPostalAttachmentItem), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
				var view = (DacPostalAttachmentItem) bindable;
				var addressText = ((IEnumerable<string>) newValue).FormatAddress();
				view.AddressLabel.Text = addressText;
				view.AddressLayout.AccessibilityName = new List<string>{AppResources.DacConfirmationAddressLabel, addressText}.Join();
			});

		public static readonly BindableProperty JustificatoriesProperty = BindableProperty.Create(
			nameof(Justificatories), typeof(IEnumerable<DacAttachmentData>), typeof(DacPostalAttachmentItem), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
			{
				var view = (DacPostalAttachmentItem) bindable;
				var justificatories = (IEnumerable<DacAttachmentData>) newValue;
				// Each attachment's DisplayText goes on its own line, building one spoken
				// description for the whole list.
				var justificatoriesAccessibleText = justificatories.Select(att => att.DisplayText).Join("\n");
				view.SupportsLayout.ItemsSource = justificatories;
				// Puts the list into the accessibility tree as one element, named with the
				// combined description rather than item by item.
				AutomationProperties.SetIsInAccessibleTree(view.SupportsLayout, true);
				AutomationProperties.SetName(view.SupportsLayout, justificatoriesAccessibleText?.FormatAccessible());

			});

		public static readonly BindableProperty ItemProperty = BindableProperty.Create(
			nameof(Item), typeof(DacToSendAttachmentData), typeof(DacPostalAttachmentItem), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
				var view = (DacPostalAttachmentItem) bindable;
				var item = (DacToSendAttachmentData) newValue;
				// A null item returns early, so the previous address and attachments stay on
				// screen.
				if (item != null) {
					view.Address = item.JustificatoryAddress;
					view.Justificatories = item.Attachments;
				}
			});


		/// <summary>
		/// InitializeComponent creates AddressLabel, AddressLayout and SupportsLayout from the
		/// XAML, and the property callbacks above write to them.
		/// </summary>
		public DacPostalAttachmentItem()
		{
			InitializeComponent();
		}

		public DacToSendAttachmentData Item {
			get => (DacToSendAttachmentData) GetValue(ItemProperty);
			set => SetValue(ItemProperty, value);
		}

		public IEnumerable<string> Address
		{
			get => (IEnumerable<string>) GetValue(AddressProperty);
			set => SetValue(AddressProperty, value);
		}

		public IEnumerable<DacAttachmentData> Justificatories
		{
			get => (IEnumerable<DacAttachmentData>) GetValue(JustificatoriesProperty);
			set => SetValue(JustificatoriesProperty, value);
		}
	}
}
