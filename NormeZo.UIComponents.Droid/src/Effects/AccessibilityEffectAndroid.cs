/*
 * Lets an Android view be announced by screen readers using the description from the shared
 * AccessibilityEffect attached property. On attach it first records the view's current content
 * description and accessibility importance, then applies the new description. On detach it writes
 * the recorded values back. The target is the native control when there is one, otherwise the
 * container.
 */
using NormeZo.UIComponents.Effects;
using Android.Views;
using Xamarin.Forms.Platform.Android;
using XamarinFormsPlatform = Xamarin.Forms.Platform.Android.Platform;
using AView = Android.Views.View;

namespace NormeZo.UIComponents.Droid.Effects
{
	public class AccessibilityEffectAndroid : PlatformEffect
	{
		ImportantForAccessibility _originalImportantForAccessibility;
		string _originalContentDescription;

		AView TargetView { get { return Control ?? Container; } }

		protected override void OnAttached()
		{
			// Backing up must come before UpdateDescription. In the other order the backup would
			// capture the effect's own description, and detaching would leave that description in
			// place.
			BackupOriginalAccessibility();
			UpdateDescription();
		}

		protected override void OnDetached()
		{
			RestoreOriginalAccessibility();
		}

		void BackupOriginalAccessibility()
		{
			if (TargetView != null)
			{
				_originalContentDescription = TargetView.ContentDescription;
				_originalImportantForAccessibility = TargetView.ImportantForAccessibility;
			}
		}

		void RestoreOriginalAccessibility()
		{
			if (TargetView != null)
			{
				TargetView.ContentDescription = _originalContentDescription;
				TargetView.ImportantForAccessibility = _originalImportantForAccessibility;
			}
		}

		void UpdateDescription()
		{
			string description = AccessibilityEffect.GetDescription(Element);

			// A null description leaves the view untouched, so importance is only raised to Yes
			// when there is text to announce.
			if (TargetView != null && description != null)
			{
				TargetView.ImportantForAccessibility = ImportantForAccessibility.Yes;
				TargetView.ContentDescription = description;
			}
		}
	}
}
