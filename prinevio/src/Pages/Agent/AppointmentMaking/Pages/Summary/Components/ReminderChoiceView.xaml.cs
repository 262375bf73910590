/*
 * Shows one selectable reminder option: an icon and label chosen by its reminder type, a
 * contact-info label, and a radio-style checked state. Three bindable properties drive it, and
 * their change callbacks push each new value straight into the named XAML elements. The checked
 * look comes from comparing CheckedReminderType with this view's own ReminderType. That comparison
 * runs only in the constructor or when CheckedReminderType changes, so ReminderType should be set
 * before CheckedReminderType takes its final value.
 */
using System.Runtime.CompilerServices;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Images;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReminderChoiceView : ClickableContentView
	{
		public static readonly BindableProperty ReminderTypeProperty = BindableProperty.Create("ReminderType", typeof(ReminderType), typeof(ReminderChoiceView), null, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ReminderChoiceView)bindable).UpdateReminderType((ReminderType)newValue));
		/// <summary>
		/// The handler sits in the propertyChanging slot, so it runs with the incoming value before
		/// that value is stored.
		/// </summary>
		public static readonly BindableProperty CheckedReminderTypeProperty = BindableProperty.Create("CheckedReminderType", typeof(ReminderType), typeof(ReminderChoiceView), ReminderType.None, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) => ((ReminderChoiceView)bindable).UpdateCheckedReminderType((ReminderType)newValue));
		public static readonly BindableProperty ContactInfoTextProperty = BindableProperty.Create("ContactInfoText", typeof(string), typeof(ReminderChoiceView), string.Empty, BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((ReminderChoiceView)bindable).ReminderContactInfoLabel.Text = (string)newValue);
		public ReminderChoiceView()
		{
			InitializeComponent();

			// The default None fires no callback, so this call applies the unchecked look once the
			// XAML elements exist.
			UpdateCheckedReminderType(CheckedReminderType);
		}

		private void UpdateReminderType(ReminderType type)
		{
			LeftImage.Source = GetImageSource(type);
			ReminderTypeLabel.Text = GetReminderTypeText(type);
		}

		/// <summary>
		/// The returned strings convert implicitly to ImageSource; None and any other type get an
		/// empty source.
		/// </summary>
		private ImageSource GetImageSource(ReminderType type)
		{
			switch (type)
			{
				case ReminderType.Sms:
					return "icon_phone";
				case ReminderType.Email:
					return "icon_envelope_close";
			}

			return string.Empty;
		}

		private string GetReminderTypeText(ReminderType type)
		{
			switch (type)
			{
				case ReminderType.Sms:
					return AppResources.SummaryReminderSmsChoice;
				case ReminderType.Email:
					return AppResources.SummaryReminderMailChoice;
			}

			return string.Empty;
		}

		private void UpdateCheckedReminderType(ReminderType checkedReminderType)
		{
			// None never counts as checked, even when both properties are None. Example: type Sms
			// with checked Sms gives border 1 and the checked icon, while checked Email gives
			// border 0 and the unchecked icon.
			var itemIsChecked = checkedReminderType == ReminderType && checkedReminderType != ReminderType.None;
			BorderWidth = itemIsChecked ? 1 : 0;
			RadioButton.Source = itemIsChecked ? "icon_radio_button_checked" : "icon_radio_button_unchecked";
		}

		public ReminderType ReminderType
		{
			get => (ReminderType) GetValue(ReminderTypeProperty);
			set => SetValue(ReminderTypeProperty, value);
		}

		public ReminderType CheckedReminderType
		{
			get => (ReminderType) GetValue(CheckedReminderTypeProperty);
			set => SetValue(CheckedReminderTypeProperty, value);
		}

		public string ContactInfoText
		{
			get { return (string) GetValue(ContactInfoTextProperty); }
			set { SetValue(ContactInfoTextProperty, value); }
		}
	}
}
