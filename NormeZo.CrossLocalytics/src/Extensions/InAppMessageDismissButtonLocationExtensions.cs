/*
 * Converts dismiss-button locations between the cross-platform enum and the Android Localytics
 * enum in both directions. Only Left and Right map; any other value, in either direction, raises
 * ArgumentException instead of falling back to a default.
 */
using System;

using LL = LocalyticsXamarin.Android;

namespace NormeZo.CrossLocalytics.Extensions
{
	public static class InAppMessageDismissButtonLocationExtensions
	{
		public static LL.Localytics.InAppMessageDismissButtonLocation ToLLInAppMessageDismissButtonLocation(this InAppMessageDismissButtonLocation source)
		{
			switch (source)
			{
				case InAppMessageDismissButtonLocation.Left:
					return LL.Localytics.InAppMessageDismissButtonLocation.Left;

				case InAppMessageDismissButtonLocation.Right:
					return LL.Localytics.InAppMessageDismissButtonLocation.Right;

				// Reached by any value other than Left or Right, such as an integer cast to the
				// enum that is outside its named members.
				default:
					throw new ArgumentException ("The given InAppMessageDismissButtonLocation cannot be converted into a LocalyticsXamarin.Android.Localytics.InAppMessageDismissButtonLocation.");
			}
		}

		public static InAppMessageDismissButtonLocation ToInAppMessageDismissButtonLocation(this LL.Localytics.InAppMessageDismissButtonLocation source)
		{
			if (source == LL.Localytics.InAppMessageDismissButtonLocation.Left)
			{
				return InAppMessageDismissButtonLocation.Left;
			}
			else if (source == LL.Localytics.InAppMessageDismissButtonLocation.Right)
			{
				return InAppMessageDismissButtonLocation.Right;
			}

			// Any Android value other than Left or Right ends here.
			throw new ArgumentException ("The given LocalyticsXamarin.Android.Localytics.InAppMessageDismissButtonLocation cannot be converted into a InAppMessageDismissButtonLocation.");
		}
	}
}
