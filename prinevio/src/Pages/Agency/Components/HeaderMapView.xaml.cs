/*
 * Exposes a map header's three buttons (go back, place search, geo search) as bindable command
 * properties so a page can wire them from XAML or a view model. Each property's change callback
 * copies the new value straight onto the matching button's ClickedCommand or
 * ClickedCommandParameter. The view itself holds no state beyond these bindable values, and the
 * buttons come from the XAML loaded in the constructor.
 */
using System.Windows.Input;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agency.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HeaderMapView : UIContentView
	{
		/// <summary>
		/// Casting newValue to ICommand means a null binding clears the button's command. Go back
		/// has no parameter property, so its button's ClickedCommandParameter is never set here.
		/// </summary>
		public static readonly BindableProperty GoBackCommandProperty = BindableProperty.Create(nameof(GoBackCommand), typeof(ICommand), typeof(HeaderMapView), default(ICommand), defaultBindingMode: BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
		{
			var headerView = (HeaderMapView)bindable;
			headerView.GoBackButton.ClickedCommand = (ICommand)newValue;
		});

		public static readonly BindableProperty SearchPlaceCommandProperty = BindableProperty.Create(nameof(SearchPlaceCommand), typeof(ICommand), typeof(HeaderMapView), default(ICommand), defaultBindingMode: BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
		{
			var headerView = (HeaderMapView)bindable;
			headerView.SearchPlaceButton.ClickedCommand = (ICommand)newValue;
		});

		/// <summary>
		/// Command and parameter travel in separate properties, and each callback writes only its
		/// own button member, so they can be bound in either order.
		/// </summary>
		public static readonly BindableProperty SearchPlaceCommandParameterProperty = BindableProperty.Create(nameof(SearchPlaceCommandParameter), typeof(object), typeof(HeaderMapView), default(object), defaultBindingMode: BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var headerView = (HeaderMapView)bindable;
            headerView.SearchPlaceButton.ClickedCommandParameter = newValue;
        });

		public static readonly BindableProperty GeoSearchCommandProperty = BindableProperty.Create(nameof(GeoSearchCommand), typeof(ICommand), typeof(HeaderMapView), default(ICommand), defaultBindingMode: BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var headerView = (HeaderMapView)bindable;
            headerView.GeoSearchButton.ClickedCommand = (ICommand)newValue;
        });

		/// <summary>
		/// Follows the same pattern for the geo search button.
		/// </summary>
		public static readonly BindableProperty GeoSearchCommandParameterProperty = BindableProperty.Create(nameof(GeoSearchCommandParameter), typeof(object), typeof(HeaderMapView), default(object), defaultBindingMode: BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var headerView = (HeaderMapView)bindable;
            headerView.GeoSearchButton.ClickedCommandParameter = newValue;
        });

		public HeaderMapView()
		{
			// Creates the named buttons the change callbacks write to; it runs before any bound
			// value can reach the callbacks.
			InitializeComponent();
		}

		/// <summary>
		/// The accessors only wrap GetValue and SetValue, so code setting these properties goes
		/// through the bindable system and triggers the forwarding callbacks.
		/// </summary>
		public ICommand GoBackCommand
		{
			get => (ICommand)GetValue(GoBackCommandProperty);
			set => SetValue(GoBackCommandProperty, value);
		}

		public ICommand SearchPlaceCommand
		{
			get => (ICommand)GetValue(SearchPlaceCommandProperty);
			set => SetValue(SearchPlaceCommandProperty, value);
		}

		public object SearchPlaceCommandParameter
		{
			get => GetValue(SearchPlaceCommandParameterProperty);
			set => SetValue(SearchPlaceCommandParameterProperty, value);
		}

		public ICommand GeoSearchCommand
		{
			get => (ICommand)GetValue(GeoSearchCommandProperty);
			set => SetValue(GeoSearchCommandProperty, value);
		}

		public object GeoSearchCommandParameter
		{
			get => GetValue(GeoSearchCommandParameterProperty);
			set => SetValue(GeoSearchCommandParameterProperty, value);
		}
	}
}
