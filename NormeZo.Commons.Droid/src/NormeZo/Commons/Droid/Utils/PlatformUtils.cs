using Android.App;
using Android.Content;

namespace NormeZo.Commons.Droid.Utils
{
	/// <summary>
	/// This class contains all platform utils like resource access, device screen info ...
	/// </summary>
	public static class PlatformUtils
	{
		#region PRIVATE_MEMBERS
		/// <summary>
		/// Cached on first read of Context, so every helper here shares one application-wide
		/// context instead of an activity that could be destroyed.
		/// </summary>
		private static Context _context;
		#endregion

		#region PUBLIC_PROPERTIES
		/// <summary>
		/// Gets the context.
		/// </summary>
		/// <value>The context.</value>
		public static Context Context
		{
			get
			{
				if (_context == null)
				{
					_context = Android.App.Application.Context.ApplicationContext;
				}
				return _context;
			}
		}
		/// <summary>
		/// Density on device
		/// </summary>
		/// <returns></returns>
		public static float Density
		{
			get
			{
				// Density is the dp-to-pixel factor, e.g. 2.0 on a screen where 1 dp covers 2
				// pixels.
				return Context.Resources.DisplayMetrics.Density;
			}
		}

		/// <summary>
		/// Get true if the usere interface is on a tablet and not on a smartphone
		/// </summary>
		public static bool IsATablet
		{
			get
			{
				// The masked size bucket is compared as an ordered value, so both large and
				// extra-large layouts count as a tablet.
				return (Context.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) >= Android.Content.Res.ScreenLayout.SizeLarge;
			}
		}
		#endregion

		#region PUBLIC_METHODS
		/// <summary>
		/// Convert has value from density to pixels
		/// </summary>
		/// <returns>Return a the value in pixel</returns>
		public static float ConvertValueFromDensityToPixels(int value)
		{
			// Example: 10 dp at density 2.5 gives 25 pixels.
			return value * Density;
		}
		/// <summary>
		/// Convert has value from density to pixels
		/// </summary>
		/// <returns>Return a the value in pixel</returns>
		public static float ConvertValueFromDensityToPixels(double value)
		{
			return (float)(value * Density);
		}
		/// <summary>
		/// Convert has value from pixels to density
		/// </summary>
		/// <returns>Return a the value in density</returns>
		public static double ConvertValueFromPixelsToDensity(float value)
		{
			// Inverse of the conversion above: 25 pixels at density 2.5 gives 10 dp.
			return value / Density;
		}
		/// <summary>
		/// Get the integer value of a resource identifier by his name
		/// </summary>
		/// <param name="resourceName">The resource name.</param>
		/// <returns></returns>
		public static int GetResourceIdentifier(string resourceName)
		{
			// Only the drawable type is searched; an unknown name gives 0 rather than throwing.
			return Context.Resources.GetIdentifier(resourceName, "drawable", Context.PackageName);
		}
		#endregion
	}
}
