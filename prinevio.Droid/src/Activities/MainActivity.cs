/*
 * Hosts the Xamarin.Forms application as its Android activity. OnCreate initializes libraries, the
 * storage key and renderers before loading App, then routes the launch intent to the link service
 * or to local notification handling. OnNewIntent repeats that routing for intents delivered to the
 * running instance. Each lifecycle override forwards its event to App.NativeAndroidLifeCycle.
 * Activity results go to handlers registered by request code through IActivityResultReceiver, and
 * codes with no handler fall through to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Autofac;
using FFImageLoading.Forms.Platform;
using prinevio.Configuration.Sources.Constants;
using prinevio.Droid.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Bootstrap;
using prinevio.Sources.Constants;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment.Components;
using Plugin.Permissions;
using SeldeTo.Connect;
using SeldeTo.Core.Component.Enum;
using SeldeTo.Core.Droid;
using SeldeTo.Core.Droid.Utils;
using NormeZo.Commons.Droid.Components.Carousel;
using NormeZo.CrossDevice.Links;
using NormeZo.LocalNotifications;
using NormeZo.LoggerFacade;
using NormeZo.Lottie.Forms.Droid;
using NormeZo.SecureStorage;
using NormeZo.UIComponents;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using App = prinevio.Sources.Pages.App;
using Log = NormeZo.LoggerFacade.Log;

namespace prinevio.Droid.Sources.Activities
{
 
    /// <summary>
    /// Lets other code receive the results of activities it starts, keyed by the request code it
    /// used.
    /// </summary>
    public interface IActivityResultReceiver
    {
        void AddHandler(IActivityResultHandler handler, int requestCode);
        void RemoveHandler(int requestCode);
    }

    /// <summary>
    /// Callback for one registered request code; the activity passed in is the receiving
    /// MainActivity itself.
    /// </summary>
    public interface IActivityResultHandler
    {
        void OnActivityResult(Activity activity, int requestCode, Result resultCode, Intent data);
    }

    /// <summary>
    /// SingleTask keeps a single instance, so later launches arrive through OnNewIntent rather than
    /// creating a second activity. Orientation and screen size changes are handled without
    /// recreating it.
    /// </summary>
    [Activity(Theme = "@style/theme.CustomTheme", Icon = "@drawable/icon",
        ConfigurationChanges =  ConfigChanges.Orientation | ConfigChanges.ScreenSize,
        LaunchMode = LaunchMode.SingleTask)]
    public class MainActivity : FormsAppCompatActivity, IActivityResultReceiver
    {
        /// <summary>
        /// Holds at most one handler per request code. Dictionary.Add throws on a duplicate code,
        /// so a handler must be removed before the same code is registered again.
        /// </summary>
        private readonly Dictionary<int, IActivityResultHandler> resultHandlers = new Dictionary<int, IActivityResultHandler>();
        
        /// <summary>
        /// Created with the instance so logging works before OnCreate; OnCreate replaces it once
        /// the initializers have run.
        /// </summary>
        private ILogger Logger = Log.ForContext<MainActivity>();
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Devices flagged as tablets by a boolean resource are locked to portrait.
            if (Resources.GetBoolean(Resource.Boolean.isTablet))
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }

            Forms.Init(this, savedInstanceState);
            Xamarin.FormsMaps.Init(this, savedInstanceState);
            
            NormeZo.Forms.Extras.Droid.FormsExtras.Init();
            
            // Assigned before AppInit and LoadApplication, so any secure storage access during
            // startup uses this key.
            SecureStorageService.AesEncryptionKey = EnvironmentConstants.STORAGE_CRYPTO_KEY;
            
            PeCoreInitializer.Init(this);
            UIComponentInitializer.Init();

            new SeldeToConnectInitializer().Init();

            AppInit.Instance.Init();

            AnimationViewRenderer.Init();
            
            Logger = Log.ForContext<MainActivity>();
            Logger.Debug("OnCreate start");
            
            // Picked files are staged under the app's private files directory, in
            // temp/file_picker.
            NormeZo.FilePicker.AndroidFilePickerStorage.Current = new NormeZo.FilePicker.AndroidFilePickerStorage(new Java.IO.File(Android.App.Application.Context.FilesDir, "temp/file_picker"));
            
            CachedImageRenderer.Init(true);
            PopupPlatform.Init(this);

            // Forms and the platform services above must be initialized before the App is built
            // and loaded.
            LoadApplication(new App());
            
            App.NativeAndroidLifeCycle.NotifyOnCreate();
            
            PeDisplayMode.UpdateDisplayMode(this, DisplayType.Light,
                UIConstants.STATUS_BAR_COLOR);
            
            // An intent whose data names a known link host goes to the link service; any other
            // launch intent goes to local notification handling.
            if (!ManageLinks(Intent))
            {
                NativeNotificationReceiver.ManageLocalNotificationsOnAppStart(Intent);
            }
            
            // Pool sizes are 2, 2 and 3 for the three carousel cell types, set up on each activity
            // creation.
            CarouselItemRendererPool.InitializePool(typeof(StatusUpdateConfirmationAttachmentViewCell), 2);
            CarouselItemRendererPool.InitializePool(typeof(prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Components.DacConfirmationAttachmentViewCell), 2);
            CarouselItemRendererPool.InitializePool(typeof(prinevio.Sources.Pages.Upload.FilePreview.Components.UploadFilePreviewItem), 3);
            
            Logger.Debug("OnCreate end");
        }

        protected override void OnDestroy()
        {
            Logger.Debug("OnDestroy start");

            // App is notified before the base class tears the activity down.
            App.NativeAndroidLifeCycle.NotifyOnDestroy();
            
            base.OnDestroy();

            Logger.Debug("OnDestroy KillProcess");

            // Ends the app's own process after teardown, so the next launch starts in a new
            // process and reruns all of OnCreate's initialization.
            Process.KillProcess(Process.MyPid());
            
            Logger.Debug("OnDestroy end");
        }

        protected override void OnNewIntent(Intent intent)
        {
            Logger.Debug("OnNewIntent start");

            base.OnNewIntent(intent);

            if(intent == null)
            {
                return;
            }

            if (!ManageLinks(intent))
            {
                NativeNotificationReceiver.ReceiveLocalNotification(intent);
            }
            
            Logger.Debug("OnNewIntent end");
        }

        /// <summary>
        /// Returns true only when the intent data has a host listed in LINK_HOSTS. In that case the
        /// whole data string is parsed as a System.Uri and passed to the ILinksService resolved
        /// from the container. Data with an unlisted host, or no data at all, returns false, and
        /// the caller treats the intent as a notification.
        /// </summary>
        private bool ManageLinks(Intent intent)
        {
            // Logged before the null check; the null-conditional operators keep this line from
            // throwing on a null intent or null data.
            Logger?.Info("Intent host={0}, data={1}", intent?.Data?.Host, intent?.Data?.ToString());
            
            if (intent == null)
            {
                return false;
            }
            
            if (intent.Data?.Host != null && AppConstants.LINK_HOSTS.Contains(intent.Data.Host))
            {
                App.IocContainer.Resolve<ILinksService>().NotifyLinkRequest(new System.Uri(intent.Data.ToString()));
                return true;
            }
            
            return false;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Forwards permission results to the permissions plugin so its pending requests can
            // complete; the base implementation is not called.
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        
        public override void OnBackPressed()
        {
            Logger.Debug("OnBackPressed start");

            base.OnBackPressed();
            
            prinevio.Sources.Pages.App.OnBackPressed();
            
            Logger.Debug("OnBackPressed end");
        }
        
        public override bool OnTouchEvent(MotionEvent e)
        {
            // Multi-touch events are consumed and never reach the base handler. For example, a
            // two-finger gesture returns true with no further processing.
            if (e.PointerCount > 1)
            {
                return true;
            }
            
            return base.OnTouchEvent(e);
        }

        public void AddHandler(IActivityResultHandler handler, int requestCode)
        {
            resultHandlers.Add(requestCode, handler);
        }
        
        public void RemoveHandler(int requestCode)
        {
            resultHandlers.Remove(requestCode);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            Logger.Debug("OnActivityResult start");
            
            // Only the handler whose key equals the request code is called. The method then
            // returns at once, so handled codes skip both the base call and the end log.
            foreach (var keyValuePair in resultHandlers)
            {
                if (requestCode == keyValuePair.Key)
                {
                    keyValuePair.Value.OnActivityResult(this, requestCode, resultCode, data);
                    
                    return;
                }
            }
            
            base.OnActivityResult(requestCode, resultCode, data);

            Logger.Debug("OnActivityResult end");
        }

        protected override void OnPause()
        {
            Logger.Debug("OnPause start");
            
            base.OnPause();
            
            // Like the other lifecycle overrides except OnDestroy, this calls the base method
            // first and then notifies the shared lifecycle object.
            App.NativeAndroidLifeCycle.NotifyOnPause();
            
            Logger.Debug("OnPause end");
        }

        protected override void OnRestart()
        {
            Logger.Debug("OnRestart start");
            
            base.OnRestart();
            
            App.NativeAndroidLifeCycle.NotifyOnRestart();
            
            Logger.Debug("OnRestart end");
        }

        protected override void OnResume()
        {
            Logger.Debug("OnResume start");
            
            base.OnResume();
            
            App.NativeAndroidLifeCycle.NotifyOnResume();
            
            Logger.Debug("OnResume end");
        }

        protected override void OnStop()
        {
            Logger.Debug("OnStop start");
            
            base.OnStop();
            
            App.NativeAndroidLifeCycle.NotifyOnStop();
            
            Logger.Debug("OnStop end");
        }

        protected override void OnStart()
        {
            Logger.Debug("OnStart start");
            
            base.OnStart();
            
            App.NativeAndroidLifeCycle.NotifyOnStart();
            
            Logger.Debug("OnStart end");
        }
    }
}
