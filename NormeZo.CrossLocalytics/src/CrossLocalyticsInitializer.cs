/*
 * Prepares the Android Localytics library for an application by setting its logging flag and, on
 * API level 14 or later, registering activity lifecycle callbacks bound to that application.
 */
using System;
using LL = LocalyticsXamarin.Android;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Util;

namespace NormeZo.CrossLocalytics
{
	public static class CrossLocalyticsInitializer
	{
		/// <summary>
		/// Init the specified application.
		/// </summary>
		/// <param name="application">Application.</param>
		public static void Init (Application application, bool loggingEnabled = false)
		{
			if (application == null)
			{
				throw new ArgumentNullException ("application", "The given application must not be null.");
			}

			LL.Localytics.LoggingEnabled = loggingEnabled;

			// Below API level 14, only the logging flag is set.
			if ((int)Build.VERSION.SdkInt >= 14)
			{
				application.RegisterActivityLifecycleCallbacks (new LL.LocalyticsActivityLifecycleCallbacks(application));
			}
		}
	}
}
