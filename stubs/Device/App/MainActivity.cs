// Stand-in phone class for prinevio.Droid's MainActivity (Activities/MainActivity.cs): the app's start on the
// stand-in phone, in MainActivity's order with the platform work done on this machine - the Forms
// platform in place of Forms.Init, the neutral initialisers, the storage key, AppInit, new App(), the
// native life cycle told of each step, back to the page then App.OnBackPressed(), a link to
// ILinksService, a local notification to its receiver. Renderer set-ups (FormsMaps, FormsExtras,
// AnimationViewRenderer, CachedImageRenderer, the carousel renderer pool) and the status bar colours
// have nothing to do here: no view is drawn natively.
using System.Globalization;
using System.IO;
using System.Reflection;
using Autofac;
using prinevio.Configuration.Sources.Constants;
using prinevio.Sources.Bootstrap;
using prinevio.Sources.Constants;
using prinevio.Sources.Pages.Component.PopupPages;
using SeldeTo.Connect;
using SeldeTo.Core;
using SeldeTo.Core.Services.Messages;
using NormeZo.CrossDevice.Links;
using NormeZo.Firebase.RemoteConfig;
using NormeZo.Dialogs.Toast;
using NormeZo.LocalNotifications.Services;
using NormeZo.SecureStorage;
using NormeZo.UIComponents.Views.DynamicViews.Internal;
using StandIns;
using NormeZo.Commons.Components.FieldAutocompletion.AutocompletionWithIcon.CellViews;
using NormeZo.Commons.Services;
using SeldeTo.DocumentScanner.Services.Processing;
using NormeZo.Forms.Extras.ViewTags;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.Utils.Commands;
using prinevio.Sources.Pages.Component.Timeline;
using prinevio.Sources.Services.Media;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.Storage;
using SeldeTo.Connect.SeldeTo.Connect.Internal;
using SeldeTo.Core.Component.Picker.ListView;
using Xamarin.Forms;
using App = prinevio.Sources.Pages.App;

namespace StandIn.Phone
{
	public static partial class Program
	{
		static partial void CreateActivity(ref FormsActivity activity) => activity = new MainActivity();
	}

	public class MainActivity : FormsActivity
	{
		protected internal override void OnCreate()
		{
			base.OnCreate();

			FormsPlatform.Init();

			SecureStorageService.AesEncryptionKey = EnvironmentConstants.STORAGE_CRYPTO_KEY;

			PeCoreInitializer.Init();
			// UIComponentInitializer's work: the platform side of the dynamic views (snackbars, sheets).
			DependencyService.Register<INativeDynamicViewManager, NativeDynamicViewManager>();
			DependencyService.Register<INativeSnackbarManager, NativeSnackbarManager>();
			ToastService.Shown += ShowToast;

			new SeldeToConnectInitializer().Init();

			// The platform services the shared code gets from Forms' DependencyService: registered before
			// AppInit builds the container, which already asks for some of them (the popup platform).
			DependencyService.Register<IPopupPlatform, PopupPlatform>();
			DependencyService.Register<ITempStorageService, TempStorageService>();
			DependencyService.Register<INativePdfHelper, PdfGeneratorServiceAndroid>();
			DependencyService.Register<IPdfGenerator, PdfGeneratorServiceAndroid>();
			DependencyService.Register<IFilePickerService, FilePickerServiceAndroid>();
			DependencyService.Register<ITimelineAndroidCellViews, TimelineAndroidCellViews>();
			DependencyService.Register<IPickerAndroidCellViews, PickerAndroidCellViews>();
			DependencyService.Register<IAutocompletionWithIconAndroidCellViews, AutocompletionWithIconAndroidCellViews>();
			DependencyService.Register<IPlatformAccessibility, PlatformAccessibilityService>();
			DependencyService.Register<IViewTagService, ViewTagService>();
			DependencyService.Register<ICookiesManager, CookiesManager>();
			DependencyService.Register<IImageLoaderService, ImageLoaderServiceAndroid>();
			// The document scanner's platform classes: registered by name, as their assembly is not
			// loaded yet when Forms first looks for [assembly: Dependency] classes.
			DependencyService.Register<INativeDocumentProcessing, SeldeTo.DocumentScanner.Android.Services.Processing.NativeDocumentProcessing>();
			DependencyService.Register<SeldeTo.DocumentScanner.Services.IDeviceWakeLockManager, SeldeTo.DocumentScanner.Android.Services.DeviceWakeLockManager>();
			DependencyService.Register<SeldeTo.DocumentScanner.Services.Internal.IDeviceOrientationService, SeldeTo.DocumentScanner.Android.Services.Internal.AndroidRealDeviceOrientationService>();

			// Android starts the app in a new process: the app built by an earlier phone in this process
			// (a test's earlier start) is not kept, nor its remote configuration or its commands' exclusion
			// (a command left running holds none).
			const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Static;
			typeof(AppInit).GetField("_instance", hidden).SetValue(null, null);
			typeof(CrossFirebaseRemoteConfig).GetField("_implementation", hidden).SetValue(null, new System.Lazy<IFirebaseRemoteConfig>(() => new FirebaseRemoteConfigImplementation()));
			var exclusion = typeof(ExclusiveCommand).GetField("_domainManager", hidden);
			exclusion.SetValue(null, System.Activator.CreateInstance(exclusion.GetValue(null).GetType(), true));
			AppInit.Instance.Init();
			// Android's culture data gives numbers two decimals; this machine's (ICU) gives fr-FR three.
			var culture = (CultureInfo)CultureInfo.DefaultThreadCurrentCulture.Clone();
			culture.NumberFormat.NumberDecimalDigits = 2;
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = culture;

			// The file picker's temporary folder, under the app's files.
			Directory.CreateDirectory(DataFolder.File(Path.Combine("temp", "file_picker")));

			LoadApplication(new App());

			App.NativeAndroidLifeCycle.NotifyOnCreate();

			// A link takes priority; a notification is handled only when the intent is not a link.
			if (!ManageLinks(Intent) && Intent.NotificationId != null)
				NativeLocalNotifications.Tap(Intent.NotificationId.Value, startsApp: true);
		}

		protected internal override void OnDestroy()
		{
			App.NativeAndroidLifeCycle.NotifyOnDestroy();
			base.OnDestroy();
			ToastService.Shown -= ShowToast;
			// Process.KillProcess: nothing of the app outlives the activity.
			Phone.Close();
		}

		protected internal override void OnNewIntent(Intent intent)
		{
			base.OnNewIntent(intent);
			if (intent == null)
				return;
			if (!ManageLinks(intent) && intent.NotificationId != null)
				NativeLocalNotifications.Tap(intent.NotificationId.Value);
		}

		/// <summary>
		/// Only a link whose host is one of AppConstants.LINK_HOSTS is the app's.
		/// </summary>
		bool ManageLinks(Intent intent)
		{
			if (intent?.Data?.Host != null && AppConstants.LINK_HOSTS.Contains(intent.Data.Host))
			{
				App.IocContainer.Resolve<ILinksService>().NotifyLinkRequest(intent.Data);
				return true;
			}
			return false;
		}

		protected internal override void OnBackPressed()
		{
			base.OnBackPressed();
			App.OnBackPressed();
		}

		protected internal override void OnPause()
		{
			base.OnPause();
			App.NativeAndroidLifeCycle.NotifyOnPause();
		}

		protected internal override void OnRestart()
		{
			base.OnRestart();
			App.NativeAndroidLifeCycle.NotifyOnRestart();
		}

		protected internal override void OnResume()
		{
			base.OnResume();
			App.NativeAndroidLifeCycle.NotifyOnResume();
		}

		protected internal override void OnStop()
		{
			base.OnStop();
			App.NativeAndroidLifeCycle.NotifyOnStop();
		}

		protected internal override void OnStart()
		{
			base.OnStart();
			App.NativeAndroidLifeCycle.NotifyOnStart();
		}

		void ShowToast(object sender, string message) => Phone.Event("toast: " + message);
	}
}
