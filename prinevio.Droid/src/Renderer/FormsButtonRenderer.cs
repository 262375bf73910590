/*
 * Android renderer for FormsButton that keeps the button text in the case it was given, by turning
 * off native all-caps styling.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using prinevio.Droid.Sources.Renderer;
using System.ComponentModel;
using TextView = Android.Widget.TextView;
using FormsOrientation = Xamarin.Forms.Orientation;
using Orientation = Android.Widget.Orientation;
using RectF = Android.Graphics.RectF;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(prinevio.Sources.Component.Button.FormsButton), typeof(FormsButtonRenderer))]
namespace prinevio.Droid.Sources.Renderer
{
	public class FormsButtonRenderer : ButtonRenderer
	{
		public FormsButtonRenderer(Context context) : base(context)
		{
		} 
		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
			base.OnElementChanged(e);
			// Control is null until the base renderer creates the native button, so the setting is
			// applied only once it exists.
			if (Control != null) 
				Control.SetAllCaps(false);
        }
	}
}
