using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Telephony;
using Android.Webkit;
using AndroidX.Core.Content;
using Plugin.CurrentActivity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NormeZo.CrossDevice.Core;
using NormeZo.CrossDevice.Extensions;
using NormeZo.CrossDevice.Internals;
using NormeZo.CrossDevice.WebView;
using NormeZo.Utils;
using NormeZo.Utils.Droid;
using Configuration = Android.Content.Res.Configuration;
using AndroidFile = Java.IO.File;

namespace NormeZo.CrossDevice
{
	/// <summary>
	/// Wraps the current Activity so that URL, store, app, call, SMS and file requests are started
	/// from it, and forwards orientation, configuration and keyboard changes.
	/// </summary>
	public class DeviceService : DeviceServiceBase, IAndroidActivityController
	{
		public static bool IsLoaded { get; private set; }
		private static string APPLICATION_SUFFIX = "://";
		private static string CALL_SCHEME = "tel:";
		private static string SMS_SCHEME = "sms:";

		public event EventHandler<Configuration> ConfigurationChanged = delegate { };
		public override event EventHandler<DeviceOrientation> OrientationChanged = delegate { };
		public override event EventHandler KeyboardIsShown = delegate { };
		public override event EventHandler KeyboardIsHidden = delegate { };

		private readonly TelephonyManager _telephonyManager;
		private ConfigurationChangeDetectorFragment _configChangeDetectorFragment;

		public DeviceService()
		{
			IsLoaded = true;

			SetActivity(PlatformUtils.Activity);

			// This can be null when there is no current activity, and HasTelephonyFeature then
			// reads SimState from the activity's own telephony service.
			_telephonyManager = (CrossCurrentActivity.Current.Activity?.GetSystemService(Context.TelephonyService) as TelephonyManager);
		}

		public void SetActivity(Activity activity)
		{
			//avoid activity blindness
			if (activity == Activity)
				return;

			// Each listener below is unhooked from the old manager before a new one is created, so
			// events from the previous activity are not forwarded twice.
			Activity = activity;

			// orientation
			if(_deviceOrientationManager != null)
			{
				_deviceOrientationManager.OrientationChanged -= HandleOrientationChanged;
			}

			_deviceOrientationManager = new DeviceOrientationManager();
			_deviceOrientationManager.OrientationChanged += HandleOrientationChanged;

			if(_configChangeDetectorFragment != null)
			{
				_configChangeDetectorFragment.ConfigurationChanged -= HandleConfigChanged;
			}

			_configChangeDetectorFragment = new ConfigurationChangeDetectorFragment();
			_configChangeDetectorFragment.ConfigurationChanged += HandleConfigChanged;

			//use of GetWindow().DecorView entail throwing the exception "Views hierachy not fully setup yet"
			// in case the MainActivity is not a subclass of CrossFormsActivity or when the app receives a notification
			Activity?.TryAddFragment(_configChangeDetectorFragment);

			// keyboard
			if(_keyboardManager != null)
			{
				_keyboardManager.KeyboardIsShown -= HandleKeyboardIsShown;
				_keyboardManager.KeyboardIsHidden -= HandleKeyboardIsHidden;
			}

			_keyboardManager = new Internals.KeyboardManager();
			_keyboardManager.KeyboardIsShown += HandleKeyboardIsShown;
			_keyboardManager.KeyboardIsHidden += HandleKeyboardIsHidden;
		}

		private IList<ResolveInfo> QuerySafelyIntentActivities(Intent intent, PackageInfoFlags flags)
		{
			return Activity?.PackageManager.QueryIntentActivities(intent, flags) ?? new List<ResolveInfo>();
		}
		#region Open URL

		//----------------------------------------------------------------------
		//    canOpenURL
		//----------------------------------------------------------------------
		public override bool CanOpenUrl(string url)
		{
			// Get the intent that handle this action
			var intent = GetValidIntentFor(url);

			// If no intent exist then we cannot handle this action so return false
			if (intent == null)
				return false;

			// A URL counts as openable only if some activity resolves a VIEW intent for it.
			return true;
		}

		protected override void OpenUrlIntern(string url)
		{
			// Cannot open an empty url
			if (string.IsNullOrEmpty(url))
				return;

			// Get the intent that handle this action
			Intent intent = GetValidIntentFor(url);

			// Start the local or browser intent
			OpenIntent(intent);
		}

		//----------------------------------------------------------------------
		//    canOpenURL
		//----------------------------------------------------------------------
		public override bool CanOpenUrl(Uri uri)
		{
			// A null Uri becomes a null string, which CanOpenUrl reports as not openable.
			return CanOpenUrl(uri?.AbsoluteUri);
		}

		protected override void OpenUrlIntern(Uri uri)
		{
			OpenUrlIntern(uri?.AbsoluteUri);
		}

		//----------------------------------------------------------------------
		//    canOpenStoreURL
		//----------------------------------------------------------------------
		public override bool CanOpenStoreUrl(string storeUrl)
		{
			if (CanOpenUrl(storeUrl))
				return true;

			// Try to convert market:// in http:// and test again
			string url = storeUrl.Replace("market://", "http://play.google.com/store/apps/");
			return CanOpenUrl(url);
		}

		protected override void OpenStoreUrlIntern(string storeUrl)
		{
			if (string.IsNullOrEmpty(storeUrl))
				return;

			try
			{
				// OpenUrl throws when no app handles the URL, which triggers the web fallback
				// below.
				OpenUrl(storeUrl, false);
			}
			catch (Exception)
			{
				// Try to convert market:// in http:// and test again
				string url = storeUrl.Replace("market://", "http://play.google.com/store/apps/");
				// Failure here is not caught and propagates to the caller.
				OpenUrl(url, false);
			}
		}

		//----------------------------------------------------------------------
		//    canOpenApplication
		//----------------------------------------------------------------------
		public override bool CanOpenApplication(string applicationName)
		{
			// In android there is no way to check if an application is in the device... try to get the launch intent for this application
			var launchIntent = Activity?.PackageManager.GetLaunchIntentForPackage(applicationName);
			if (launchIntent == null)
				return false;
			return true;
		}

		protected override void OpenApplicationIntern(string applicationName, string parameter)
		{
			// Cannot open an empty application
			if (string.IsNullOrEmpty(applicationName))
				return;

			Intent intent;

			if (parameter != null)
			{
				// Build url like instagram://camera
				string url = applicationName + APPLICATION_SUFFIX + parameter;

				// Get the intent that handle the application url
				intent = GetValidIntentFor(url);

				// Start the intent
				OpenIntent(intent);
			}
			else
			{
				// Get the launch intent of the application
				intent = Activity?.PackageManager.GetLaunchIntentForPackage(applicationName);

				// Start the intent
				OpenIntent(intent);
			}
		}
		#endregion

		#region Make phone call

		//----------------------------------------------------------------------
		//    canMakePhoneCall
		//----------------------------------------------------------------------
		public override bool CanMakePhoneCall(string phoneNumber = "")
		{
			// Both checks must pass: the device has telephony with a ready SIM, and some app
			// handles the tel: URL.
			return HasTelephonyFeature() && CanOpenUrl(FormatCallUrl(phoneNumber));
		}

		protected override void MakePhoneCallIntern(string phoneNumber = "")
		{
			OpenUrlIntern(FormatCallUrl(phoneNumber));
		}

		//----------------------------------------------------------------------
		//    canSendSMS
		//----------------------------------------------------------------------
		public override bool CanSendSMS(string phoneNumber = "")
		{
			return HasTelephonyFeature() && CanOpenUrl(FormatSmsUrl(phoneNumber));
		}

		protected override void SendSMSIntern(string phoneNumber = "")
		{
			OpenUrlIntern(FormatSmsUrl(phoneNumber));
		}
		#endregion
		#region Platform consts

		//----------------------------------------------------------------------
		//    openFile
		//----------------------------------------------------------------------
		public override void OpenFile(string path, string name, Action completionHandler = null)
        {
            var file = new AndroidFile(path);
            string mimeType;

            if (file.Exists())
            {
                // TrimStart drops the leading dot; a path with no extension gives an empty
                // string.
                var extension = System.IO.Path.GetExtension(path)?.TrimStart('.');

				mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);

                var target = MakeOpenFileIntent(file, mimeType);

                var activities = QuerySafelyIntentActivities(target, PackageInfoFlags.MatchDefaultOnly);
                // The file is opened, and the handler is invoked, only when a viewer exists;
                // otherwise nothing happens and the handler is not called.
                if (activities.Count > 0)
                {
                    Activity?.StartActivity(target);
                    completionHandler?.Invoke();
                }
            }
        }
        #endregion

		#region private methods
		private Activity Activity { get; set; }
		/// <summary>
		/// Reads SimState only after the activity and feature checks pass.
		/// </summary>
		private bool HasTelephonyFeature() => Activity != null
				&& Activity.PackageManager.HasSystemFeature(PackageManager.FeatureTelephony)
                && (_telephonyManager ?? (Activity.GetSystemService(Context.TelephonyService) as TelephonyManager))?.SimState == SimState.Ready;

		private string FormatPhoneNumber(string phoneNumber)
		{
			// Keeps only digits and '+', e.g. "+33 (1) 23-45" becomes "+3312345"; a null number
			// throws.
			return new string(phoneNumber.ToCharArray().Where(phoneChar => char.IsDigit(phoneChar) || phoneChar == '+').ToArray());
		}

		private string FormatCallUrl(string phoneNumber)
		{
			return CALL_SCHEME + FormatPhoneNumber(phoneNumber);
		}

		private string FormatSmsUrl(string phoneNumber)
		{
			return SMS_SCHEME + FormatPhoneNumber(phoneNumber);
		}

		private Intent MakeOpenFileIntent(AndroidFile file, string mimeType)
		{
            var intent = new Intent(Intent.ActionView);
            var nContext = PlatformUtils.Context;
			try
			{
				// The authority must match a FileProvider declared in the manifest as
				// "<package>.fileprovider".
				Android.Net.Uri apkURI = FileProvider.GetUriForFile(nContext, nContext.PackageName + ".fileprovider", file);
				intent.SetDataAndType(apkURI, mimeType);
				intent.SetFlags(ActivityFlags.ClearTop);
				// SetFlags replaces rather than adds, so only GrantReadUriPermission remains and
				// ClearTop is lost.
				intent.SetFlags(ActivityFlags.GrantReadUriPermission);
			}
			catch(Exception)
			{
				var androidUri = global::Android.Net.Uri.FromFile(file);
				intent.SetDataAndType(androidUri, mimeType);
				intent.SetFlags(ActivityFlags.ClearTop);
			}
			return intent;
		}

		private Android.Content.Intent GetValidIntentFor(string url)
		{
			// No url no valid intent
			if (string.IsNullOrEmpty(url))
				return null;

			// Convert the url to an android uri
			var androidUri = global::Android.Net.Uri.Parse(url);

			// Create an android intent to handle this url
			var intent = new Android.Content.Intent(Intent.ActionView, androidUri);

			// Query to PackageManager if this intent can be handled
			var intentActivities = QuerySafelyIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);

			// No activity found to handle this intent
			if (intentActivities.Count <= 0)
				return null;

			// Return the valid intent for this url
			return intent;
		}

		private void OpenIntent(Android.Content.Intent intent)
		{
			if (intent != null)
			{
				Activity?.StartActivity(intent);
			}
			else
			{
				// Callers such as OpenStoreUrlIntern depend on this exception to try a fallback.
				throw new NoMatchingApplicationInstalledException();
			}
		}

		private void HandleOrientationChanged(object sender, DeviceOrientation e)
		{
			OrientationChanged?.Invoke(sender, e);
		}

		private void HandleConfigChanged(Configuration newConfig)
		{
			// check for orientation change
			_deviceOrientationManager.Check();

			ConfigurationChanged?.Invoke(this, newConfig);
		}

		private void HandleKeyboardIsShown(object sender, EventArgs e)
		{
			KeyboardIsShown?.Invoke(sender, e);
		}

		private void HandleKeyboardIsHidden(object sender, EventArgs e)
		{
			KeyboardIsHidden?.Invoke(sender, e);
		}
		#endregion
	}
}
