/*
 * Publishes and reads Android dynamic launcher shortcuts, and turns taps on them back into events.
 * The constructor checks for API level 25 or later, and only then captures the current activity's
 * base context, its type as the intent target, and the shortcut manager. Every later call works
 * through those captured values. Add and Set build platform shortcuts whose intents carry a marker
 * extra and the shortcut id, and HandleIntent recognises that marker when an intent arrives. Init
 * completes the task returned by WhenReady.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Plugin.CurrentActivity;
using NormeZo.CrossDevice.Extensions;

namespace NormeZo.CrossDevice.AppShortcuts
{
    public class AppShortcutsService : IAppShortcutsService, IAppShortcutsAndroidController
    {
        private Android.Content.PM.ShortcutManager _manager;
        private Type _receiverType;
        private Context _context;
        private TaskCompletionSource<object> _readyTCS;
        private bool _isInitialized;
        /// <summary>
        /// Stored under IntentUniqueKey in every shortcut intent; HandleIntent ignores any intent
        /// whose extra differs.
        /// </summary>
        private const string INTENT_SHORTCUT_VALUE = "app_shortcut";
        private const string UID_KEY = "uid";
        private readonly string IntentUniqueKey;

        public event EventHandler<AppShortcutEventArgs> ShortcutTapped = delegate { };

        public AppShortcutsService()
        {
            // The key uses the runtime type name, so intents built by one type are recognised only
            // by an instance of that same type.
            IntentUniqueKey = GetType().FullName + ".SHORTCUT_KEY";
            _readyTCS = new TaskCompletionSource<object>();

            // When this is false, the captured fields stay null and Add, Remove, RemoveAll and Set
            // throw through CheckApi.
            IsSupported = (int)Build.VERSION.SdkInt >= 25;

            if (IsSupported)
            {
                _context = CrossCurrentActivity.Current.Activity?.BaseContext;
                _receiverType = CrossCurrentActivity.Current.Activity?.GetType();
                _manager = (Android.Content.PM.ShortcutManager)CrossCurrentActivity.Current.Activity?.GetSystemService("shortcut");
            }
        }

        public bool IsSupported { get; private set; }

        public string LaunchingShortcutUid { get; private set; }

        public Task WhenReady() => _readyTCS.Task;

        public System.Collections.Generic.IList<AppShortcutInfo> GetShortcuts()
        {
            // Returns null rather than an empty list when no shortcut manager was captured,
            // including on unsupported API levels.
            var list = _manager?.DynamicShortcuts
                ?.Select(x => ToAppShortcutInfo(x))
                .ToList();

            return list;
        }

        public bool Add(AppShortcutInfo appShortcut)
        {
            CheckApi();

            if (appShortcut == null)
                return false;

            var shortcuts = new[] { appShortcut };
            // Returns false when the manager refuses the addition or is missing; an id that is
            // already published is skipped.
            return AppendOrdered(shortcuts);
        }
        public void Remove(string shortcutUid)
        {
            CheckApi();

            if (shortcutUid == null)
                return;

            _manager?.RemoveDynamicShortcuts(new[] { shortcutUid });
        }

        public bool Set(System.Collections.Generic.IList<AppShortcutInfo> shortcuts)
        {
            // RemoveAll runs CheckApi, so this throws before anything is added on unsupported
            // levels; the given list then replaces whatever was published.
            RemoveAll();

            return AppendOrdered(shortcuts);
        }

        public void RemoveAll()
        {
            CheckApi();

            if (_manager == null)
                return;

            var dynamicShortcutsIds = _manager.DynamicShortcuts.Select(x => x.Id).ToList();

            _manager.RemoveDynamicShortcuts(dynamicShortcutsIds);
        }

        public void Init()
        {
            if (_isInitialized)
                return;

            _isInitialized = true;

            _readyTCS?.TrySetResult(0);
        }

        public void SetReceiverType(Type receiverType)
            => _receiverType = receiverType;

        public void HandleIntent(Intent intent, bool isLaunching)
        {
            if (intent?.GetStringExtra(IntentUniqueKey) != INTENT_SHORTCUT_VALUE)
                return;

            var uid = intent.GetStringExtra(UID_KEY);
            // Only the intent that started the app is remembered; later taps raise the event
            // without changing LaunchingShortcutUid.
            if (isLaunching)
            {
                LaunchingShortcutUid = uid;
            }

            ShortcutTapped.Invoke(this, new AppShortcutEventArgs(uid, DateTime.Now, isLaunching));
        }

        private Android.Content.PM.ShortcutInfo ToShortcutInfo(AppShortcutInfo appShortcut)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Empty, _context, _receiverType);
            intent.PutExtra(IntentUniqueKey, INTENT_SHORTCUT_VALUE);
            intent.PutExtra(UID_KEY, appShortcut.Uid);
            // With ClearTop and SingleTop, an instance of the receiver activity already on top
            // receives the intent as a new intent instead of a fresh instance being created.
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);

            var builder = new Android.Content.PM.ShortcutInfo.Builder(_context, appShortcut.Uid)
                .SetShortLabel(appShortcut.Title)
                .SetIntent(intent);

            if (appShortcut.Icon != null)
            {
                builder.SetIcon(appShortcut.Icon.ToIcon(_context));
            }

            if (!string.IsNullOrEmpty(appShortcut.LongTitle))
            {
                builder.SetLongLabel(appShortcut.LongTitle);
            }

            return builder.Build();
        }

        private AppShortcutInfo ToAppShortcutInfo(Android.Content.PM.ShortcutInfo shortcut)
        {
            return new AppShortcutInfo(shortcut.Id, shortcut.ShortLabel, shortcut.LongLabel);
        }

        private bool AppendOrdered(System.Collections.Generic.IList<AppShortcutInfo> appShortcuts)
        {
            var shortcutInfos = new System.Collections.Generic.List<Android.Content.PM.ShortcutInfo>();

            // Walks the list backwards, so for [A, B] B is converted first and then A; null
            // entries and ids already in DynamicShortcuts are left out.
            for (int i = appShortcuts.Count() - 1; i >= 0; i--)
            {
                var appShortcut = appShortcuts[i];
                if (appShortcut != null)
                {
                    var matchingShortcut = _manager?.DynamicShortcuts?.FirstOrDefault(x => x.Id == appShortcut.Uid);
                    if (matchingShortcut == null)
                        shortcutInfos.Add(ToShortcutInfo(appShortcut));
                }
            }

            return _manager != null && _manager.AddDynamicShortcuts(shortcutInfos);
        }

        private void CheckApi()
        {
            if (!IsSupported)
                throw new NotSupportedException("bad api level for this feature");
        }
    }
}
