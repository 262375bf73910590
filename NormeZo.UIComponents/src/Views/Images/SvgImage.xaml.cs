/*
 * An SVG image control that redirects file-based Source, LoadingPlaceholder and ErrorPlaceholder
 * values to embedded-resource URIs when a matching manifest resource exists. The lookup reads the
 * fields set by SvgImageUtils.Init, so Init must have run before any file source is assigned.
 */
using System.IO;
using System.Linq;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.UIComponents.Views.Images
{
	public partial class SvgImage : SvgCachedImage
	{
		public static readonly BindableProperty SourceProperty = BindableProperty.Create (
			propertyName: "Source",
			returnType: typeof (ImageSource),
			declaringType: typeof (SvgImage),
			defaultValue: default (ImageSource),
			defaultBindingMode: BindingMode.OneWay,
			validateValue: null,
			propertyChanged: (bindable, oldValue, newValue) => ((SvgImage)bindable).Source = (ImageSource)newValue
		);

		public new ImageSource Source {
			set {
				// A null value is ignored, so the previous source stays in place.
				if (value == null) {
					return;
				}
				var source = value as FileImageSource;
				// Non-file sources such as streams or URIs pass through unchanged.
				base.Source = source != null ? FindAvailableImageSource (source) : value;
			}
			get {
				return base.Source;
			}
		}

		public new ImageSource LoadingPlaceholder {
			set {
				if (value == null) {
					return;
				}
				var source = value as FileImageSource;
				base.LoadingPlaceholder = source != null ? FindAvailableImageSource (source) : value;
			}
			get {
				return base.LoadingPlaceholder;
			}
		}

		public new ImageSource ErrorPlaceholder {
			set {
				if (value == null) {
					return;
				}
				var source = value as FileImageSource;
				base.ErrorPlaceholder = source != null ? FindAvailableImageSource (source) : value;
			}
			get {
				return base.ErrorPlaceholder;
			}
		}

		/// <summary>
		/// When no resource matches, the original FileImageSource is returned. Otherwise the
		/// resource string converts implicitly to an ImageSource.
		/// </summary>
		private static string FindAvailableImageSource (FileImageSource source)
		{
			var fileName = FindSharedFileName (source.File);
			if (string.IsNullOrEmpty (fileName)) {
				return source;
			}
			return fileName;
		}

		private static string FindSharedFileName (string fileName)
		{
			if (string.IsNullOrEmpty (fileName)) {
				return string.Empty;
			}
			var imageName = SvgImageUtils.ASSEMBLY.GetManifestResourceNames ().FirstOrDefault (f => f.StartsWith (SvgImageUtils.RESOURCES_FOLDER + fileName));
			var extension = Path.GetExtension (imageName);
			if (!string.IsNullOrEmpty (extension)) {
				return SvgImageUtils.SVG_IMAGE_NAME_PREFIX + fileName + extension;
			}
			return string.Empty;
		}

		public SvgImage () : base ()
		{
			InitializeComponent ();
			// Both fade animations are turned off, including the one for cached images.
			SetValue (CachedImage.FadeAnimationEnabledProperty, false);
			SetValue (CachedImage.FadeAnimationForCachedImagesProperty, false);
		}
	}
}
