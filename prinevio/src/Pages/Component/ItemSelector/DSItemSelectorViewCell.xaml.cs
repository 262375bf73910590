/*
 * Renders one selectable option as a button whose text comes from Item, through ItemConverter when
 * one is set. The button's text color and border show whether Item is the current SelectedItem.
 * Each bindable property pushes its change straight into the Button from its change callback, and
 * the constructor does the same once after InitializeComponent, since the Button exists only from
 * then on. Tapping the button runs SelectTemplateCommand.
 */
using System;
using System.Windows.Input;
using NormeZo.Commons.Converters.ItemConverters;
using NormeZo.UIComponents.Controls.Buttons;
using NormeZo.UIComponents.DesignSystem;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component.ItemSelector
{
	public partial class DSItemSelectorViewCell : ViewCell
	{
		public static readonly BindableProperty ItemProperty = BindableProperty.Create(
			propertyName: nameof(Item),
			returnType: typeof(object),
			declaringType: typeof(DSItemSelectorViewCell),
			defaultValue: default(object),
			defaultBindingMode: BindingMode.OneWay,
			propertyChanged: (bindable, value, newValue) =>
			{
				var cell = (DSItemSelectorViewCell)bindable;
				cell.UpdateLabel();
				cell.UpdateSelectedState();
			}
		);

		public static readonly BindableProperty ItemConverterProperty = BindableProperty.Create(
			propertyName: nameof(ItemConverter),
			returnType: typeof(IObjectToStringConverter),
			declaringType: typeof(DSItemSelectorViewCell),
			defaultValue: default(IObjectToStringConverter),
			defaultBindingMode: BindingMode.OneWay,
			propertyChanged: (bindable, value, newValue) =>
			{
				var cell = (DSItemSelectorViewCell)bindable;
				cell.UpdateLabel();
			}
		);

		public static readonly BindableProperty SelectTemplateCommandProperty = BindableProperty.Create(
			propertyName: nameof(SelectTemplateCommand),
			returnType: typeof(ICommand),
			declaringType: typeof(DSItemSelectorViewCell),
			defaultValue: default(ICommand),
			defaultBindingMode: BindingMode.OneWay,
			propertyChanged: (bindable, value, newValue) =>
			{
				var cell = (DSItemSelectorViewCell)bindable;
				// Reassigned on every change, so setting the command to null also clears the
				// button's command.
				cell.Button.ClickedCommand = (ICommand)newValue;
			}
		);

		public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
			propertyName: nameof(SelectedItem),
			returnType: typeof(object),
			declaringType: typeof(DSItemSelectorViewCell),
			defaultValue: default(object),
			defaultBindingMode: BindingMode.OneWay,
			propertyChanged:  (bindable, value, newValue) =>
			{
				var cell = (DSItemSelectorViewCell)bindable;
				cell.UpdateSelectedState();
			}
		);

		public object Item
		{
			get => GetValue(ItemProperty);
			set => SetValue(ItemProperty, value);
		}

		public IObjectToStringConverter ItemConverter
		{
			get => (IObjectToStringConverter)GetValue(ItemConverterProperty);
			set => SetValue(ItemConverterProperty, value);
		}

		public object SelectedItem
		{
			get => GetValue(SelectedItemProperty);
			set => SetValue(SelectedItemProperty, value);
		}

		public ICommand SelectTemplateCommand
		{
			get => (ICommand)GetValue(SelectTemplateCommandProperty);
			set => SetValue(SelectTemplateCommandProperty, value);
		}

		public DSItemSelectorViewCell()
		{
			InitializeComponent();
			// Copies the current values, the defaults at this point, into the freshly built
			// Button; later changes arrive through the property callbacks.
			Button.ClickedCommand = SelectTemplateCommand;
			UpdateLabel();
			UpdateSelectedState();
		}

		private void UpdateLabel()
		{
			// Without a converter, a null Item leaves the button text null.
			Button.Text = ItemConverter != null ? ItemConverter.Convert(Item) : Item?.ToString();
		}

		private void UpdateSelectedState()
		{
			// Object == compares references, so an equal but distinct instance or a separately
			// boxed value counts as not selected; with both Item and SelectedItem still null, as
			// right after construction, the cell shows as selected.
			var isSelected = SelectedItem == Item;
			Button.TextColor = isSelected ? UIConstantsV2.SUMMER_SKY_COLOR : DSConstants.TEXT_COLOR_100;
			// Selected gets the accent color with a 1-wide border, while unselected gets the
			// standard text color and no visible border.
			Button.BorderWidth = isSelected ? 1 : 0;
			Button.BorderColor = isSelected ? UIConstantsV2.SUMMER_SKY_COLOR : Color.Transparent;
		}
	}
}
