/*
 * An invisible activity that shows the system chooser for one openable file, copies the chosen
 * content into DestFolderPath and reports the outcome through static events. It finishes itself
 * once a result comes back.
 */
using System;
using Android.Content.PM;
using Android.Content;
using Android.Database;
using Android.App;
using PCLStorage;
using NormeZo.FilePicker.Extension;
using Java.Util;

namespace NormeZo.FilePicker.Internal {
	/// <summary>
	/// The activity handles rotation and size changes itself, so OnCreate does not run again and
	/// open a second chooser.
	/// </summary>
	[Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, Theme = "@android:style/Theme.Translucent.NoTitleBar")]
	[Android.Runtime.Preserve(AllMembers = true)]
	public class FilePickerActivity : Activity {


		const int ACTIVITY_REQ_CODE = 1000;

		Context _context;
		/// <summary>
		/// Defaults to the app cache folder until FilePickerService sets it to the storage temp
		/// folder.
		/// </summary>
		internal static string DestFolderPath { get; set; } = Android.App.Application.Context.CacheDir.AbsolutePath;


		#region Events
		/// <summary>
		/// The empty delegates let the activity raise these events even when no handler is
		/// subscribed.
		/// </summary>
		internal static event EventHandler<FilePickedEventArgs> FilePicked = delegate { };
		internal static event EventHandler<EventArgs> FilePickCancelled = delegate { };
		#endregion


		protected override void OnCreate(Android.OS.Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);

			_context = Application.Context;
			Intent pickIntent = new Intent(Intent.ActionGetContent);
			if(Intent.HasExtra("android.intent.extra.MIME_TYPES"))
				pickIntent.PutExtra("android.intent.extra.MIME_TYPES", Intent.Extras.GetStringArray("android.intent.extra.MIME_TYPES"));
			pickIntent.PutExtra(Intent.ExtraAllowMultiple, false);
			pickIntent.SetType("*/*");
			pickIntent.AddCategory(Intent.CategoryOpenable);

			try {
				StartActivityForResult(Intent.CreateChooser(pickIntent, "Select file"), ACTIVITY_REQ_CODE);
			} catch(Exception ex) {
			}

		}

		/// <summary>
		/// On Canceled it raises FilePickCancelled, and on Ok it copies the chosen Uri and raises
		/// FilePicked with the copy. Any exception, including a failed copy, is reported as a
		/// cancel. The finally block closes the activity in every case.
		/// </summary>
		protected override async void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Android.App.Result resultCode, Intent data) {
			base.OnActivityResult(requestCode, resultCode, data);

			try {
				if(resultCode == Android.App.Result.Canceled) {
					FilePickCancelled(this, null);
					return;
				}

				if(resultCode == Android.App.Result.Ok) {

					var resultURI = data.Data;
					var result = await resultURI.CopyToFile(DestFolderPath);

					FilePicked(this, new FilePickedEventArgs(result));

				}
			} catch(Exception ex) {
				FilePickCancelled(this, null);
			} finally {
				Finish();
			}

		}
	}



}
