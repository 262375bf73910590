/*
 * A bar that shows a message with a close button on an optional stretchable background image,
 * built as a StackLayout whose named children come from its XAML. Each bindable property has a
 * propertyChanging callback that copies the incoming value into one child: the label, the close
 * button or the resizable frame. Callbacks run only when a value changes, so a child keeps its own
 * XAML value until the matching property is first set. Text and FormattedText share one label, and
 * whichever is set last wins.
 */
using SeldeTo.Core.Localization;
using System.Windows.Input;
using NormeZo.Commons.Components;
using NormeZo.UIComponents;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component
{
	public partial class Tips : StackLayout
	{
		private static readonly Thickness DEFAULT_BACKGROUND_SOURCE_INSETS = new Thickness(0);

		public static readonly BindableProperty FormattedTextProperty = BindableProperty.Create(nameof(FormattedText), typeof(FormattedString), typeof(Tips), null, propertyChanging: (bindable, oldValue, newValue) =>
		{
			var tips = (Tips)bindable;
			// The plain text is cleared first so that only the formatted spans show on the label.
			tips.InformationLabel.Text = string.Empty;
			tips.InformationLabel.FormattedText = (FormattedString)newValue;
		});
		public FormattedString FormattedText
		{
			get => (FormattedString)GetValue(FormattedTextProperty);
			set => SetValue(FormattedTextProperty, value);
		}

		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Tips), null, propertyChanging: (bindable, oldValue, newValue) =>
		{
			var tips = (Tips)bindable;
			tips.InformationLabel.Text = (string)newValue;
			// The spans are dropped so that the plain string is what the label shows.
			tips.InformationLabel.FormattedText = null;
		});
		public string Text
		{
			get => (string)GetValue(TextProperty);
			set => SetValue(TextProperty, value);
		}

		public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(Tips), null, propertyChanging: (bindable, oldValue, newValue) =>
		{
			((Tips)bindable).CloseButton.Command = (ICommand)newValue;
		});
		public ICommand TapCommand
		{
			get => (ICommand)GetValue(TapCommandProperty);
			set => SetValue(TapCommandProperty, value);
		}

		public static readonly BindableProperty BackgroundSourceProperty = BindableProperty.Create(nameof(BackgroundSource), typeof(ImageSource), typeof(Tips), null, propertyChanging: (bindable, oldValue, newValue) =>
		{
			((Tips)bindable).ResizableBackgroundFrame.BackgroundSource = (ImageSource)newValue;
			// An image adds 9 units of top padding inside the frame, and removing it restores zero
			// padding.
			if (newValue != null)
			{
				((Tips)bindable).ResizableBackgroundFrame.Padding = new Thickness(0, 9, 0, 0);
			}
			else
			{
				((Tips)bindable).ResizableBackgroundFrame.Padding = new Thickness(0);
			}
		});
		public ImageSource BackgroundSource
		{
			get => (ImageSource)GetValue(BackgroundSourceProperty);
			set
			{
				// Assigning the current value does nothing here, while bindings call SetValue
				// directly and skip this check.
				if (BackgroundSource != value)
				{
					SetValue(BackgroundSourceProperty, value);
				}
			}
		}


		public static readonly BindableProperty BackgroundSourceCapInsetsProperty = BindableProperty.Create(nameof(BackgroundSourceCapInsets), typeof(Thickness), typeof(Tips),
		DEFAULT_BACKGROUND_SOURCE_INSETS, propertyChanging: (bindable, oldValue, newValue) =>
		{
			((Tips)bindable).ResizableBackgroundFrame.BackgroundSourceCapInsets = (Thickness)newValue;
		});
		public Thickness BackgroundSourceCapInsets
		{
			get => (Thickness)GetValue(BackgroundSourceCapInsetsProperty);
			set
			{
				if (BackgroundSourceCapInsets != value)
				{
					SetValue(BackgroundSourceCapInsetsProperty, value);
				}
			}
		}

		public Tips()
		{
			// This must run first, because every callback above writes into children that it
			// creates.
			InitializeComponent();
		}
	}
}
