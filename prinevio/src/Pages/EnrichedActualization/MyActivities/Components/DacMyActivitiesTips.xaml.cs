/*
 * Shows a tappable tip whose label text and tap command come in through bindable properties. When
 * Text changes, the new string is written into InformationLabel and the label's formatted text is
 * cleared. When TapCommand changes, the command is handed to ClickedCommand from the clickable
 * base view.
 */
using System.Windows.Input;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DacMyActivitiesTips : ClickableContentView
	{
		public DacMyActivitiesTips()
		{
			InitializeComponent();
		}

		#region Xaml Binded
		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(DacMyActivitiesTips), default(string),
			BindingMode.OneWay, null, (bindable, oldValue, newValue) => {
				var info = (DacMyActivitiesTips)bindable;
				info.InformationLabel.Text = (string)newValue;
				// Clearing FormattedText after setting Text stops an earlier formatted value from
				// standing in for the new plain string.
				info.InformationLabel.FormattedText = null;
			}, null);

		public string Text
		{
			set { SetValue(TextProperty, value); }
			get { return (string)GetValue(TextProperty); }
		}

		/// <summary>
		/// The change callback copies each new command into the inherited ClickedCommand. The
		/// TapCommand getter still reads the bound value.
		/// </summary>
		public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(DacMyActivitiesTips), default(ICommand),
			BindingMode.OneWay, null, (bindable, oldValue, newValue) => ((DacMyActivitiesTips)bindable).ClickedCommand = (ICommand)newValue, null);

		public ICommand TapCommand
		{
			set { SetValue(TapCommandProperty, value); }
			get { return (ICommand)GetValue(TapCommandProperty); }
		}
		#endregion
	}
}
