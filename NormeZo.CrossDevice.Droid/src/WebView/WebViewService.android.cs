/*
 * Opens URLs in Android Custom Tabs tied to the current activity. It falls back to the device's
 * generic URL opener when the Custom Tabs service is not bound or launching fails. Init rebinds to
 * PlatformUtils.Activity before each prepare or open call, and SetActivity resets the connection
 * state and binds anew. OnConnected replays any warmup that was requested before the connection
 * came up.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using AndroidX.Browser.CustomTabs;
using NormeZo.CrossDevice;
using NormeZo.Utils.Droid;

namespace NormeZo.CrossDevice.WebView
{
	public class WebViewService : IWebViewService, IAndroidActivityController
	{
		CustomTabsActivityManager _customTabs;
		bool _serviceAvailable;
		bool _serviceConnected;
		string? _pendingMayLaunchUrl;
		bool _remoteDebugEnabled;

		public static bool IsLoaded { get; private set; }
		public WebViewConfiguration DefaultConfiguration { get; set; } = new WebViewConfiguration();

		public WebViewService()
		{
			IsLoaded = true;
		}

		public void SetActivity(Activity activity)
		{
			// Passing the same activity keeps the existing binding and connection state.
			if (activity == Activity)
				return;

			Activity = activity;

			if (_customTabs != null)
				_customTabs.CustomTabsServiceConnected -= OnConnected;
			_serviceConnected = false;
			_pendingMayLaunchUrl = null;

			_customTabs = new CustomTabsActivityManager(Activity);
			_customTabs.CustomTabsServiceConnected += OnConnected;

			// This flag only records whether binding started. The connection itself arrives later
			// through OnConnected.
			_serviceAvailable = _customTabs.BindService();
		}

		private Activity? Activity { get; set; }

		void Init()
		{
			SetActivity(PlatformUtils.Activity);
		}

		void Warmup(string url)
		{
			if (!_serviceAvailable)
				return;

			// Before the connection exists, only the latest url is kept as pending. An empty url
			// still triggers a warmup but skips MayLaunchUrl.
			if (_serviceConnected)
			{
				_customTabs.Warmup();

				if (!string.IsNullOrWhiteSpace(url))
					_customTabs.MayLaunchUrl(url, null, null);
			}
			else
				_pendingMayLaunchUrl = url;
		}

		void OnConnected(ComponentName? name, CustomTabsClient client)
		{
			_serviceConnected = true;

			if (_pendingMayLaunchUrl != null)
			{
				Warmup(_pendingMayLaunchUrl);
				_pendingMayLaunchUrl = null;
			}
		}

		Color? FromHexString(string hexaString)
		{
			try
			{
				// ParseColor throws on an unparsable string. Returning null in that case leaves
				// the toolbar color unset.
				return  Android.Graphics.Color.ParseColor(hexaString);
			}
			catch
			{
				return null;
			}
		}

		#region IWebViewService

		public void PrepareOpenUrlInApp(string url = "")
		{
			Init();
			Warmup(url);
		}

		public void PrepareOpenUrlInApp(Uri? uri = null)
		{
			Init();
			Warmup(uri?.AbsoluteUri ?? String.Empty);
		}

		/// <summary>
		/// This method does not call Init. Before any prepare or open call the availability flag is
		/// still false, so the answer comes from the device service.
		/// </summary>
		public bool CanOpenUrlInApp(string url)
		{
			// if the service is available, we know it will work
			if (_serviceAvailable)
				return true;

			// if we can't open any url, then we can't open this one either
			if (!CrossDeviceService.Device.CanOpenUrl(url))
				return false;

			// if we can open any url, just return true
			return true;
		}

		public bool CanOpenUrlInApp(Uri? uri)
		{
			return this.CanOpenUrlInApp(uri?.AbsoluteUri);
		}



		public void OpenUrlInApp(string url, WebViewConfiguration? configuration = null)
		{
			if (configuration == null)
				configuration = DefaultConfiguration;

			Init();

			if (_serviceAvailable)
			{
				var builder = new CustomTabsIntent.Builder(_customTabs.Session);

                if (!string.IsNullOrWhiteSpace(configuration.BarBackgroundColorHex))
                {   
					var color = FromHexString(configuration.BarBackgroundColorHex);
					if (color.HasValue)
                    {
						builder.SetToolbarColor((int)color.Value);
                    }                    
                }
                builder.SetShowTitle(configuration.DisplayTitle);

                if (configuration.ShowShareMenuItem)
					builder.AddDefaultShareMenuItem();


				var intent = builder.Build();
				CustomTabsHelper.AddKeepAliveExtra(Activity, intent.Intent);

				// Any launch failure falls back to the device opener, so the URL still opens
				// outside the app.
				try
				{
					intent.LaunchUrl(Activity, Android.Net.Uri.Parse(url));
				}
				catch
				{
					// backup
					CrossDeviceService.Device.OpenUrl(url);
				}
			}
			else
			{
				// backup
				CrossDeviceService.Device.OpenUrl(url);
			}
		}

		public void OpenUrlInApp(Uri? uri, WebViewConfiguration? configuration = null)
		{
			this.OpenUrlInApp(uri?.AbsoluteUri, configuration);
		}

		public bool RemoteDebugEnabled 
		{ 
			get => _remoteDebugEnabled; 
			set 
			{
				// This switch is process-wide and applies to all WebViews, not only those started
				// through this service.
				global::Android.Webkit.WebView.SetWebContentsDebuggingEnabled(value);
				_remoteDebugEnabled = value;
			} 
		}

		#endregion
	}
}
