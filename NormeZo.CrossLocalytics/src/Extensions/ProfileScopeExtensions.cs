/*
 * Maps the cross-platform ProfileScope to the Android Localytics scope, throwing
 * ArgumentNullException on null and ArgumentException for anything but Application or
 * Organization.
 */
using System;
using Android.Runtime;
using LL = LocalyticsXamarin.Android;

namespace NormeZo.CrossLocalytics.Extensions
{
	public static class ProfileScopeExtensions
	{
		public static LL.Localytics.ProfileScope ToLLProfileScope(this ProfileScope scope)
		{
			if (scope == null)
			{
				throw new ArgumentNullException ("scope");
			}

			// Compared with Equals, so ProfileScope's own equality decides the match.
			if (scope.Equals (ProfileScope.Application))
			{
				return LL.Localytics.ProfileScope.Application;
			}
			else if (scope.Equals (ProfileScope.Organization))
			{
				return LL.Localytics.ProfileScope.Organization;
			}

			throw new ArgumentException ("The given ProfileScope cannot be converted into a LocalyticsXamarin.Android.Localytics.ProfileScope.");
		}
	}
}
