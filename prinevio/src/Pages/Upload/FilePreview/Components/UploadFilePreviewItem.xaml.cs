/*
 * Previews an uploadable file bound as the item's binding context. Supported images are streamed
 * into an image view, and other files show a fixed-size icon for their category. Each binding
 * context change first clears the previous preview, then rebinds the open button so a tap asks the
 * device service to open the file by path and name. Dispose clears the preview and the binding
 * context, and it does this once.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SeldeTo.GED;
using prinevio.Sources.Model.Upload.Extensions;
using prinevio.Sources.Model.Upload;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.Utils.Commands;
using NormeZo.Commons.Components;
using NormeZo.Commons.Components.ZaltevanNativeButtons;
using NormeZo.CrossDevice;

namespace prinevio.Sources.Pages.Upload.FilePreview.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UploadFilePreviewItem : StackLayout, IZaltevanCarouselItem, IDisposable
	{
		/// <summary>
		/// Image name and requested size for a non-image file icon.
		/// </summary>
		private struct IconInfo
		{
			public string Source;
			public double Height;
			public double Width;
		}

		/// <summary>
		/// Text and Unknow share the generic icon, and PDF has its own; all three are 46 wide by 61
		/// high.
		/// </summary>
		private static readonly Dictionary<FileCategory, IconInfo> IconMap = new Dictionary<FileCategory, IconInfo>
		{
			{
				FileCategory.Pdf, new IconInfo
				{
					Source = "upload_file_preview_file_pdf.png",
					Width = 46,
					Height = 61
				}
			},
			{
				FileCategory.Text, new IconInfo
				{
					Source = "upload_file_preview_files_others.png",
					Width = 46,
					Height = 61
				}
			},
			{
				FileCategory.Unknow, new IconInfo
				{
					Source = "upload_file_preview_files_others.png",
					Width = 46,
					Height = 61
				}
			}
		};

		/// <summary>
		/// Set by the first Dispose so later calls return at once.
		/// </summary>
		private bool _disposed;

		public UploadFilePreviewItem()
		{
			InitializeComponent();
			// Keeps the image preview as tall as the whole item whenever its size changes.
			SizeChanged += (sender, e) => ImagePreview.HeightRequest = Height;
		}

		public void ClearFocus() { }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (_disposed) return;

			if (disposing)
			{
				RemoveImage();
				// This raises OnBindingContextChanged, which runs UpdateComponent with null,
				// clears the preview again and leaves the button with a null parameter.
				BindingContext = null;
			}

			_disposed = true;
		}

		public void OnLoad() { }
		
		public void OnUnload() { }
		
		public void OnSelect() { }
		
		public void OnUnselect() { }

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// A context that is not an IUploadableFile arrives as null and leaves both preview
			// areas hidden.
			UpdateComponent(BindingContext as IUploadableFile);
		}

		private void UpdateComponent(IUploadableFile file)
		{
			RemoveImage();

			if (file != null)
			{
				if (file != null && file.IsSupportedImage())
				{
					ImageLayout.IsVisible = true;
					// The image source opens the stream through this lambda when it loads, not
					// here.
					ImagePreview.Source = ImageSource.FromStream(() => file.GetInputStream());
				}
				else
				{
					FileCategory category = file.GetFileCategory();
					this.FilePreview.IsVisible = true;
					FileIcon.Source = IconMap[category].Source;
					FileIcon.HeightRequest = IconMap[category].Height;
					FileIcon.WidthRequest = IconMap[category].Width;
				}
			}

			// On Android the icon is 18 by 15, with padding of 15 on the left and 10 on the right.
			if (Device.RuntimePlatform == Device.Android)
			{
				OpenFileButton.NormalIconSource = "upload_file_preview_open_in_other_app.png";
				OpenFileButton.TextAlignment = TextAlignment.Start;
				OpenFileButton.IconAlignment = IconAlignment.Start;
				OpenFileButton.IconWidthRequest = 18;
				OpenFileButton.IconHeightRequest = 15;
				OpenFileButton.Padding = new Thickness(15, 0, 10, 0);
			}

			OpenFileButton.CommandParameter = file;
			OpenFileButton.Command = new ExclusiveCommand(myFile =>
			{
				// A null or non-file parameter makes the tap do nothing.
				if(myFile != null && myFile is IUploadableFile)
				{
					IUploadableFile srcFile = myFile as IUploadableFile;
					CrossDeviceService.Device.OpenFile(srcFile.Path, srcFile.Name);
				}
			});
		}

		private void RemoveImage()
		{
			// Drops the old image and icon and hides both areas, so only the area chosen
			// afterwards shows.
			ImageLayout.IsVisible = false;
			ImagePreview.Source = null;
			this.FilePreview.IsVisible = false;
			FileIcon.Source = null;
		}
	}
}
