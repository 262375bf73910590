/*
 * Registers a Google Maps renderer for ZaltevanMap on Android that hides the built-in zoom buttons
 * and compass once the native map is ready.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using prinevio.Droid.Sources.Component;
using prinevio.Sources.Component.Map;
using prinevio.Sources.Pages.Component.Map.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ZaltevanMap), typeof(CustomMapRenderer))]
namespace prinevio.Droid.Sources.Component
{
    public class CustomMapRenderer : MapRenderer
    {
        public CustomMapRenderer(Context context) : base(context)
        {
        }

		protected override void OnMapReady(GoogleMap map)
        {
            // Base setup runs first so the Forms map is bound to the native map before its UI
            // settings are changed.
            base.OnMapReady(map);

			map.UiSettings.ZoomControlsEnabled = false;
 			map.UiSettings.CompassEnabled = false;
        }
    }
}
