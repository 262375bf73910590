/*
 * Android implementation that forwards page tags, action tags and visitor changes to the native
 * TaggingService facade from the bound AT Internet library. Construction checks manifest
 * permissions, and one of the Initialize overloads builds and configures a facade. The tagging and
 * visitor calls then convert .NET indicators and enum values to Java types and call the facade
 * under a single lock. Initialize must run before any tagging or visitor call, since all of those
 * go through the facade field it sets.
 */
using System;
using System.Collections.Generic;
using Android;
using Android.Content;
using Android.Content.PM;
using Android.Preferences;
using Com.Selrilio.Atinternet;
using Android.App;
using Java.Lang;
using Java.Util;
using Object = Java.Lang.Object;

namespace NormeZo.Atinternet
{
    public class AtInternetService : AbstractAtInternetService
    {
        public const string XITI_DOMAIN = ".xiti.com";

        /// <summary>
        /// Shared-preferences key holding the generated client UUID, so the same id is reused
        /// across app restarts.
        /// </summary>
        public const string UUID_PREFERENCE_KEY = "NormeZo.Atinternet.Droid.AndroidTaggingService.currentUUID";

        readonly string[] REQUIRED_PERMISSIONS = { Manifest.Permission.Internet, Manifest.Permission.AccessNetworkState };

        /// <summary>
        /// Replaced wholesale by each Initialize call, and assigned only after the new facade has
        /// been configured.
        /// </summary>
        TaggingService _facade;

        /// <summary>
        /// Serializes every call into the facade, including the visitor calls.
        /// </summary>
        readonly object _lock = new object();

        public AtInternetService()
        {
            AssertHasRequiredPermissions();
        }

        /// <summary>
        /// Throws InvalidOperationException for the first required permission the app does not
        /// hold, so construction fails at once if the manifest lacks INTERNET or
        /// ACCESS_NETWORK_STATE.
        /// </summary>
        void AssertHasRequiredPermissions()
        {
            foreach (var permission in REQUIRED_PERMISSIONS)
            {
                var result = Android.App.Application.Context.CheckCallingOrSelfPermission(permission);
                if (result == Permission.Denied)
                {
                    throw new InvalidOperationException("Missing Permission : " + permission);
                }
            }
        }

        private Context GetContext()
        {
            return Android.App.Application.Context;
        }

        /// <summary>
        /// Minimal setup: the subdomain goes under the "log" key and the pixel path is fixed.
        /// Unlike the XitiConfiguration overload, it sets no client id.
        /// </summary>
        public void Initialize(string subdomain, int siteId, int subsite, bool enableLog)
        {
            var config = new Dictionary<string, Object>
            {
                {"log", subdomain},
                {"pixelPath", "/hit.xiti"},
                {"site", siteId},
            };
            var facade = new TaggingService(GetContext());
            facade.Configure(config, subsite, enableLog);
            _facade = facade;
        }

        public override void Initialize(XitiConfiguration config)
        {
            var map = new Dictionary<string, Object>
            {
                {"log", config.Log},
                {"logSSL", config.LogSSL},
                {"domain", config.Domain},
                {"site", config.Site},
                {"storageduration", config.StorageDuration},
                {"storage", config.Storage},
                {"secure", config.Secure},
                {"hashUserId", config.HashUserId},
                {"pixelPath", config.PixelPath},
                {"persistIdentifiedVisitor", config.PersistIdentifiedVisitor},
                {"enableCrashDetection", config.EnableCrashDetection},
            };
            var facade = new TaggingService(GetContext());
            // Level2 is passed in the same position the other overload uses for its subsite
            // number.
            facade.Configure(map, config.Level2, config.EnableLog);
            // An explicit client id wins. Otherwise, with ForceUseUUID, a random UUID is created
            // on first run, saved to the default shared preferences and reused on later runs. With
            // neither setting, no client id is set here.
            if (!string.IsNullOrEmpty(config.CustomIdClient))
                facade.SetIdClient(config.CustomIdClient);
            else if (config.ForceUseUUID)
            {
                var prefs = PreferenceManager.GetDefaultSharedPreferences(GetContext());
                var uuid = prefs.GetString(UUID_PREFERENCE_KEY, null);
                if (string.IsNullOrEmpty(uuid))
                {
                    uuid = UUID.RandomUUID().ToString();
                    var editor = prefs.Edit();
                    editor.PutString(UUID_PREFERENCE_KEY, uuid);
                    // Apply writes in the background, but the uuid is already held in memory, so
                    // it is used immediately either way.
                    editor.Apply();
                }
                facade.SetIdClient(uuid);
            }
            _facade = facade;
        }

        public override void TagPage(string pageName, int visitorId, int visitorCategory, IDictionary<int, string> indicators = null, int subsite = -1)
        {
            // Per-call indicators and the shared app indicators are converted separately, and both
            // are passed on every call.
            IDictionary<Java.Lang.Integer, string> xitiIndicators = CreateAndroidIndicators(indicators);
            IDictionary<Java.Lang.Integer, string> xitiAppIndicators = CreateAndroidIndicators(AppIndicators);
            lock (_lock)
            {
                _facade.TagPage(pageName, visitorId, visitorCategory, xitiIndicators, xitiAppIndicators, new Java.Lang.Integer(subsite));
            }
        }

        public override void TagPage(string pageName, IDictionary<int, string> indicators = null, int subsite = -1)
        {
            IDictionary<Java.Lang.Integer, string> xitiIndicators = CreateAndroidIndicators(indicators);
            IDictionary<Java.Lang.Integer, string> xitiAppIndicators = CreateAndroidIndicators(AppIndicators);
            lock (_lock)
            {
                _facade.TagPage(pageName, xitiIndicators, xitiAppIndicators, new Java.Lang.Integer(subsite));
            }
        }

        public override void TagAction(string actionName, TagActionType actionType, int subsite = -1)
        {
            ActionType type = ToActionType(actionType);
            lock (_lock)
            {
                _facade.TagAction(actionName, type, new Java.Lang.Integer(subsite));
            }
        }

        /// <summary>
        /// Boxes keys into Java.Lang.Integer and drops entries whose value is null, and a null
        /// dictionary yields an empty one. Example: {1: "a", 2: null} becomes {1: "a"}.
        /// </summary>
        private IDictionary<Java.Lang.Integer, string> CreateAndroidIndicators(IDictionary<int, string> indicators)
        {
            var container = new Dictionary<Java.Lang.Integer, string>();
            if (indicators == null)
            {
                return container;
            }
            foreach (var pair in indicators)
            {
                if (pair.Value != null)
                {
                    container[new Java.Lang.Integer(pair.Key)] = pair.Value;
                }
            }
            return container;
        }

        /// <summary>
        /// Action maps to the library's Click type. None and any unlisted value return null, which
        /// TagAction passes to the facade unchanged.
        /// </summary>
        private ActionType ToActionType(TagActionType actionType)
        {
            switch (actionType)
            {
                case TagActionType.Action:
                    return Com.Selrilio.Atinternet.ActionType.Click;
                case TagActionType.Download:
                    return Com.Selrilio.Atinternet.ActionType.Download;
                case TagActionType.Exit:
                    return Com.Selrilio.Atinternet.ActionType.Exit;
                case TagActionType.Search:
                    return Com.Selrilio.Atinternet.ActionType.Search;
                case TagActionType.Navigation:
                    return Com.Selrilio.Atinternet.ActionType.Navigation;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The four SetVisitor overloads only forward their arguments to the matching facade
        /// overload under the lock.
        /// </summary>
        public override void SetVisitor(int visitorId)
        {
            lock (_lock)
            {
                _facade.SetVisitor(visitorId);
            }
        }

        public override void SetVisitor(string visitorId)
        {
            lock (_lock)
            {
                _facade.SetVisitor(visitorId);
            }
        }

        public override void SetVisitor(int visitorId, int visitorCategory)
        {
            lock (_lock)
            {
                _facade.SetVisitor(visitorId, visitorCategory);
            }
        }

        public override void SetVisitor(string visitorId, int visitorCategory)
        {
            lock (_lock)
            {
                _facade.SetVisitor(visitorId, visitorCategory);
            }
        }

        public override void UnsetVisitor()
        {
            lock (_lock)
            {
                _facade.UnSetVisitor();
            }
        }
    }
}
