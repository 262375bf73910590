/*
 * A form input field that shows the selected object as text and lets the user pick another one
 * from a list in an action sheet. Tapping the field or its right button opens the sheet through
 * the resolved popup manager. The sheet's callback writes SelectedItem, and its change handler
 * then refreshes the label, the accessibility name and the field-name position, and raises
 * OnSelectedItemChanged.
 */
using System;
using System.Collections;
using NormeZo.Commons.Converters.ItemConverters;
using NormeZo.DI;
using NormeZo.UIComponents.Controls.InputFields.Internals;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Effects;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.UIComponents.Views.Popups;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component.ItemSelector
{
	public partial class DSItemSelector : DSInputField
	{

		public IObjectToStringConverter ItemConverter
		{
			get => (IObjectToStringConverter)GetValue(ItemConverterProperty);
			set => SetValue(ItemConverterProperty, value);
		}

		public IList ItemsSource
		{
			get => (IList)GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}

		public object SelectedItem
		{
			get => GetValue(SelectedItemProperty);
			set => SetValue(SelectedItemProperty, value);
		}

		/// <summary>
		/// A new converter re-renders the label at once, so the displayed text matches the
		/// converter even when no new item is picked.
		/// </summary>
		public static readonly BindableProperty ItemConverterProperty =
			BindableProperty.Create(nameof(ItemConverter), typeof(IObjectToStringConverter), typeof(DSItemSelector), null,
				BindingMode.OneWay, propertyChanged: (bindable, value, newValue) => { ((DSItemSelector)bindable).UpdateSelectedItemLabel(); });

		public static readonly BindableProperty ItemsSourceProperty =
			BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(DSItemSelector), null, BindingMode.OneWay);

		/// <summary>
		/// TwoWay lets a pick made in the sheet flow back to the bound source. The label is updated
		/// before accessibility because the accessibility name reads the label's text.
		/// </summary>
		public static readonly BindableProperty SelectedItemProperty =
			BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(DSItemSelector), null, BindingMode.TwoWay,
				propertyChanged: (bindable, oldValue, newValue) => {
					DSItemSelector cell = bindable as DSItemSelector;
					cell.UpdateSelectedItemLabel();
					cell.UpdateAccessibility();
					cell.CheckFieldNamePosition();
					cell.OnSelectedItemChanged?.Invoke(bindable, newValue);
				});

		public event EventHandler<object> OnSelectedItemChanged = (obj, items) => { };

		public DSItemSelector()
		{
			InitializeComponent();
			// This must run after InitializeComponent because SelectedItemLabel comes from the
			// XAML.
			this.UpdateSelectedItemLabel();

			this.RightButtonCommand = new ExclusiveCommand(this.OpenActionSheet);
		}

		/// <summary>
		/// The field always reports itself as non-empty, whatever the selection, so the base class
		/// never treats it as empty.
		/// </summary>
		public override bool IsEmpty => false;

		protected override void InputField_Tapped(object sender, EventArgs e)
		{
			this.OpenActionSheet();
		}

		private void OpenActionSheet()
		{
			DependencyResolver
				.Current
				.Resolve<IFormsPopupManager>()
				.ShowActionSheet<bool>(new DSItemSelectorActionSheet(FieldName, ItemsSource, ItemConverter, SelectedItem, selectedItem => { this.SelectedItem = selectedItem; }));
			UpdateUIColor();
		}

		protected override void UpdateAccessibility()
		{
			base.UpdateAccessibility();
			if (InputContent == null)
				return;
			// The announced name joins the field name and the displayed value with a comma. For
			// example, "Country" and "France" become "Country,France".
			AutomationProperties.SetName(InputContent, FieldName + "," + SelectedItemLabel.Text);
			AccessibilityEffect.SetTraits(InputContent, AccessibleTrait.Button);
		}

		private void UpdateSelectedItemLabel()
		{
			SelectedItemLabel.IsVisible = true;
			// With no converter, a null SelectedItem leaves the label text null.
			SelectedItemLabel.Text = ItemConverter != null ? ItemConverter.Convert(SelectedItem) : SelectedItem?.ToString();
		}
	}
}
