/*
 * Search bar control that exposes its inner entry and autocompletion overlay, and lets bindings
 * drive a map button and an autocompletion tap target. Each bindable property reacts in its
 * propertyChanging callback, pushing the incoming value onto child views created by
 * InitializeComponent.
 */
using System.Windows.Input;
using SeldeTo.Core.Localization;
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agencies.Search.Components
{
	public partial class AgenciesSearchBar : StackLayout
	{
		/// <summary>
		/// Existing recognizers are cleared first, so at most one tap handler is attached at a
		/// time. A null command hides the overlay rather than leaving it tappable.
		/// </summary>
		public static BindableProperty AutoCompletionCommandProperty = BindableProperty.Create(
			"AutoCompletionCommand", 
			typeof(ICommand), 
			typeof(AgenciesSearchBar), 
			null, 
			BindingMode.OneWay, null, propertyChanging: (bindable, oldValue, newValue) => {
				((AgenciesSearchBar)bindable).AutocompletionGesture.GestureRecognizers.Clear();
				if (newValue != null)
				{
					((AgenciesSearchBar)bindable).AutocompletionGesture.GestureRecognizers.Add(
						new TapGestureRecognizer { Command = (ICommand)newValue });
					((AgenciesSearchBar)bindable).AutocompletionGesture.IsVisible = true;
				}
				else
				{
					((AgenciesSearchBar)bindable).AutocompletionGesture.IsVisible = false;
				}
			});

		public ICommand AutoCompletionCommand
		{
			get { return (ICommand)GetValue(AutoCompletionCommandProperty); }
			set { SetValue(AutoCompletionCommandProperty, value); }
		}

		public ZaltevanEntry Entry
		{
			get { return this.SearchEntry; }
		}

		public StackLayout AutocompletionMask
		{
			get { return this.AutocompletionGesture; }
		}

		public static BindableProperty MapButtonIsVisibleProperty = BindableProperty.Create(
			"MapButtonIsVisible",
			typeof(bool),
			typeof(AgenciesSearchBar),
			false,
			BindingMode.OneWay, 
			propertyChanging: (bindable, oldValue, newValue) =>
			{
				((AgenciesSearchBar)bindable).MapButton.IsVisible = (bool)newValue;
			});

		public bool MapButtonIsVisible
		{
			get { return (bool)GetValue(MapButtonIsVisibleProperty); }
			set {SetValue(MapButtonIsVisibleProperty, value); }
		}

		/// <summary>
		/// The callback passes newValue instead of reading MapButtonCommand, because during
		/// propertyChanging the property still holds the old command.
		/// </summary>
		public static BindableProperty MapButtonCommandProperty = BindableProperty.Create(
			"MapButtonCommand", 
			typeof(ICommand), 
			typeof(AgenciesSearchBar), 
			null, 
			BindingMode.OneWay, 
			propertyChanging: (bindable, oldValue, newValue) =>
			{
				((AgenciesSearchBar)bindable).UpdateMapCommand((ICommand)newValue);
			});

		public ICommand MapButtonCommand
		{
			get { return (ICommand)GetValue(MapButtonCommandProperty); }
			set { SetValue(MapButtonCommandProperty, value); }
		}

		/// <summary>
		/// UpdateMapCommand reads MapButton.IsEnabled, so IsEnabled must be assigned before that
		/// call. The command re-applied is the stored MapButtonCommand, which this change leaves
		/// untouched.
		/// </summary>
		public static BindableProperty MapButtonIsEnabledProperty = BindableProperty.Create(
			"MapButtonIsEnabled",
			typeof(bool),
			typeof(AgenciesSearchBar),
			true,
			BindingMode.OneWay, 
			propertyChanging: (bindable, oldValue, newValue) =>
			{
				((AgenciesSearchBar)bindable).MapButton.IsEnabled = (bool)newValue;
				((AgenciesSearchBar)bindable).UpdateMapCommand(((AgenciesSearchBar)bindable).MapButtonCommand);
			});

		public bool MapButtonIsEnabled
		{
			get { return (bool)GetValue(MapButtonIsEnabledProperty); }
			set { SetValue(MapButtonIsEnabledProperty, value); }
		}

		/// <summary>
		/// The command is cleared before the check, so a disabled button ends with no command. For
		/// example, disabling the button leaves Command null, and re-enabling it restores the
		/// stored command.
		/// </summary>
		private void UpdateMapCommand(ICommand command)
		{
			MapButton.Command = null;
			if (MapButton.IsEnabled)
			{
				MapButton.Command = command;
			}
		}

		public AgenciesSearchBar()
		{
			InitializeComponent();
		}
	}
}
