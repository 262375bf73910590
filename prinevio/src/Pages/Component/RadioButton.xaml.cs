/*
 * A tappable radio-style control that shows a selection image, label and colors. A tap runs, on
 * the main thread, the onItemTapped event, then any bound Command, selects the control if it is
 * unselected, and reapplies colors. Setting IsSelected directly does not refresh the image or
 * colors; ChangeButtonState or a tap does. The Text and NormalImageSource values are copied into
 * TextLabel and LeftImage as they change.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using NormeZo.Commons.Components;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.Component
{
	public partial class RadioButton : ZaltevanGestureView
	{
		/// <summary>
		/// Starts as an empty handler so the tap can invoke it with no subscribers and no null
		/// check.
		/// </summary>
		public event Action<RadioButton> onItemTapped = (a)=>{ };
		/// <summary>
		/// Set from CommandProperty's callback and run on each tap, after onItemTapped.
		/// </summary>
		ICommand _touchUpCommand;

		public RadioButton()
		{
			InitializeComponent();
			TouchUpCommand = itemCommand;
		}

		public bool IsSelected
		{
			get { return (bool)GetValue(IsSelectedProperty); }
			set { SetValue(IsSelectedProperty, value); }
		}

		/// <summary>
		/// Replaces whatever image NormalImageSource set.
		/// </summary>
		void UpdateLeftImage()
		{
			if (IsSelected)
			{
				LeftImage.Source = "default_content_radio_button.png";
			}
			else
			{
				LeftImage.Source = "default_content_radio_button_unselected.png";
			}
		}

		void UpdateButtonState()
		{
			if (IsSelected)
			{
				SelectedItemColor = UIConstants.BUTTON_RADIO_SELECTED_PRESSED_BACKGROUND_COLOR;
				NormalItemColor = UIConstants.BUTTON_RADIO_SELECTED_BACKGROUND_COLOR;
				BackgroundColor = UIConstants.BUTTON_RADIO_SELECTED_BACKGROUND_COLOR;
				BorderColor = UIConstants.BUTTON_RADIO_SELECTED_BORDER_COLOR;
				TextLabel.TextColor = UIConstants.BUTTON_RADIO_SELECTED_TEXT_COLOR;
			}
			else
			{
				BackgroundColor = UIConstants.BUTTON_RADIO_UNSELECTED_BACKGROUND_COLOR;
				SelectedItemColor = UIConstants.BUTTON_RADIO_PRESSED_BACKGROUND_COLOR;
				NormalItemColor = UIConstants.BUTTON_RADIO_UNSELECTED_BACKGROUND_COLOR;
				BorderColor = UIConstants.BUTTON_RADIO_UNSELECTED_BORDER_COLOR;
				TextLabel.TextColor = UIConstants.BUTTON_RADIO_UNSELECTED_TEXT_COLOR;
			}
		}

		/// <summary>
		/// Toggles both ways, unlike a tap, which only selects.
		/// </summary>
		public void ChangeButtonState()
		{
			IsSelected = !IsSelected;
			UpdateLeftImage();
			UpdateButtonState();
		}

		/// <summary>
		/// Builds a new Command on each read; the constructor reads it once.
		/// </summary>
		ICommand itemCommand
		{
			get
			{
				return new Command((obj) =>
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						onItemTapped(this);

						if (_touchUpCommand != null)
						{
							_touchUpCommand.Execute(null);
						}

						// A tap never deselects, so tapping a selected button keeps it selected
						// and only reapplies colors.
						if (!IsSelected)
						{
							IsSelected = !IsSelected;
							UpdateLeftImage();
						}
						UpdateButtonState();
					});
				});
			}
		}

		/// <summary>
		/// The label is updated in propertyChanging, before the new value is stored.
		/// </summary>
		public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(RadioButton),
															 propertyChanging: (bindable, oldValue, newValue) =>
															 {
																 RadioButton radioButton = (RadioButton)bindable;
																 radioButton.TextLabel.Text = (string)newValue;
															 });

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public static readonly BindableProperty NormalImageSourceProperty = BindableProperty.Create("NormalImageSource", typeof(ImageSource), typeof(RadioButton),
																			  propertyChanging: (bindable, oldValue, newValue) =>
			                                                                                      {
																									RadioButton radioButton = (RadioButton)bindable;
																									radioButton.LeftImage.Source = (ImageSource)newValue;
																			  });

		public ImageSource NormalImageSource
		{
			get { return (ImageSource)GetValue(NormalImageSourceProperty); }
			set { SetValue(NormalImageSourceProperty, value); }
		}

		/// <summary>
		/// Defaults to false and has no change callback, so bound updates alone leave the visuals
		/// unchanged.
		/// </summary>
		public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create("IsSelected", typeof(bool), typeof(RadioButton), false, BindingMode.TwoWay);

		public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(RadioButton),
			propertyChanging: (bindable, oldValue, newValue) =>
			{
				RadioButton radioButton = (RadioButton)bindable;
				radioButton._touchUpCommand = (ICommand)newValue;
			});
	}
}
