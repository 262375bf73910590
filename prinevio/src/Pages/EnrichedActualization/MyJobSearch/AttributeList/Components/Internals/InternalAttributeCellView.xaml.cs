/*
 * Wraps caller-supplied content in a clickable container inside a cell container, with an optional
 * separator at the bottom. The setter methods pass corner radius, accessibility name, click
 * command and command parameter straight to the XAML-defined containers. Separator colour takes
 * effect only if the cell was built with a separator.
 */
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components.Internals
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InternalAttributeCellView : ContentView
	{
		/// <summary>
		/// Stays null when constructed without a separator, which is why SetSeparatorColor checks
		/// it.
		/// </summary>
		readonly Separator _separator;

		internal InternalAttributeCellView(bool hasSeparator)
		{
			// Must run before CellContainer is used, since the XAML load creates the named
			// containers.
			InitializeComponent();

			if (hasSeparator)
			{
				_separator = new Separator
				{
					VerticalOptions = LayoutOptions.End,
					Margin = new Thickness(0, 0, 0, UIConstants.OnePixel)
				};
				// The separator is added after the XAML children, and its End alignment with a
				// one-pixel bottom margin holds it at the cell's lower edge.
				CellContainer.Children.Add(_separator);
			}
		}

		internal View CellContent
		{
			get { return ClickableContainer.Content; }
			set { ClickableContainer.Content = value; }
		}

		internal void SetCornerRadius(double cornerRadius)
		{
			CellContainer.BorderRadius = cornerRadius;
		}

		internal void SetSeparatorColor(Color color)
		{
			if (_separator != null)
			{
				_separator.Color = color;
			}
		}

		internal void SetAccessibilityName(string accessibilityName)
		{
			ClickableContainer.AccessibilityName = accessibilityName;
		}

		internal void SetClickedCommand(System.Windows.Input.ICommand clickedCommand)
		{
			ClickableContainer.ClickedCommand = clickedCommand;
		}

		internal void SetClickedCommandParameter(object parameter)
		{
			ClickableContainer.ClickedCommandParameter = parameter;
		}
	}
}
