/*
 * Implements ILocalyticsService on Android by forwarding each call to the static
 * LocalyticsXamarin.Android Localytics API. The instance holds no state of its own, so every
 * instance reads and writes the same library settings. Portable enums and scopes are converted
 * through the extension methods. Profile values are sorted into long, Java date or string
 * overloads by their runtime type before they reach the native calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using LL = LocalyticsXamarin.Android;
using NormeZo.CrossLocalytics.Extensions;

namespace NormeZo.CrossLocalytics
{
	// Complete Android SDK documentation: http://www.localytics.com/docs/android-sdk-integration/

	public class LocalyticsService : ILocalyticsService
	{

		#region Properties

		/// <summary>
		/// Properties in this region read straight from the native Localytics library, and nothing
		/// is cached.
		/// </summary>
		public string AppKey
		{
			get { return LL.Localytics.AppKey; }
		}

		public string InstallId
		{
			get { return LL.Localytics.InstallId; }
		}

		public string LibraryVersion
		{
			get { return LL.Localytics.LibraryVersion; }
		}


		/// <summary>
		/// Stored through the generic SetOption with the key session_timeout; the value is passed
		/// on unchanged, with no unit conversion.
		/// </summary>
		public void SetSessionTimeoutInterval(long timeout)
		{
			LL.Localytics.SetOption("session_timeout", timeout);
		}

		public bool OptedOut
		{
			get { return LL.Localytics.OptedOut; }
			set { LL.Localytics.OptedOut = value; }
		}

		/// <summary>
		/// Reads and writes the same native PushRegistrationId as the PushRegistrationId property
		/// below, so the two are aliases.
		/// </summary>
		public string PushToken
		{
			get { return LL.Localytics.PushRegistrationId; }
			set { LL.Localytics.PushRegistrationId = value; }
		}

		public string PushRegistrationId
		{
			get { return LL.Localytics.PushRegistrationId; }
			set { LL.Localytics.PushRegistrationId = value; }
		}

		public bool LoggingEnabled
		{
			get { return LL.Localytics.LoggingEnabled; }
			set { LL.Localytics.LoggingEnabled = value; }
		}
		
		public bool TestModeEnabled
		{
			get { return LL.Localytics.TestModeEnabled; }
			set { LL.Localytics.TestModeEnabled = value; }
		}

		#endregion
		
		#region Session

		/**
		 * @see <a href="http://www.localytics.com/docs/android-sdk-integration/#opensession">Android SDK Documentation: Open Session</a>
		 */
		
		public void OpenSession()
		{
			LL.Localytics.OpenSession();
		}

		/**
		 * @see <a href="http://www.localytics.com/docs/android-sdk-integration/#closesession">Android SDK Documentation: Close Session</a>
		 */
		
		public void CloseSession()
		{
			LL.Localytics.CloseSession();
		}

		/**
		 * @see <a href="http://www.localytics.com/docs/android-sdk-integration/#upload">Android SDK Documentation: Upload</a>
		 */
		
		public void Upload()
		{
			LL.Localytics.Upload();
		}
		
		#endregion
		
		#region Events

		/**
		 * @see <a href="http://www.localytics.com/docs/android-sdk-integration/#tagevent">Android SDK Documentation: Tag Event</a>
		 */
		public void TagEvent(string eventName)
		{
			LL.Localytics.TagEvent(eventName);
		}

		public void TagEvent(string eventName, IDictionary<string, string> attributes)
		{
			LL.Localytics.TagEvent(eventName, attributes);
		}
		
		public void TagEvent(string eventName, IDictionary<string, string> attributes, long customerValueIncrease)
		{
			LL.Localytics.TagEvent(eventName, attributes, customerValueIncrease);
		}

		public void TagScreen(string screenName)
		{
			LL.Localytics.TagScreen(screenName);
		}
		
		#endregion
		
		#region Identifiers & Dimensions

		/// <summary>
		/// The unsigned dimension index is cast to the signed int the native API takes.
		/// </summary>
		public string GetCustomDimension(uint dimension)
		{
			return LL.Localytics.GetCustomDimension((int)dimension);
		}
		
		/// <summary>
		/// Argument order is reversed relative to the native call: the value comes first here,
		/// while the dimension index comes first there.
		/// </summary>
		public void SetCustomDimension(string value, uint dimension)
		{
			LL.Localytics.SetCustomDimension((int)dimension, value);
		}
		
		public string GetIdentifier(string identifier)
		{
			return LL.Localytics.GetIdentifier(identifier);
		}
		
		/// <summary>
		/// Same reversal as SetCustomDimension: the native call takes the identifier name before
		/// its value.
		/// </summary>
		public void SetIdentifier(string value, string identifier)
		{
			LL.Localytics.SetIdentifier(identifier, value);
		}
		
		#endregion
		
		#region Profiles

		/// <summary>
		/// A null scope selects the unscoped native overload; a non-null scope goes through
		/// ToLLProfileScope, which throws ArgumentException for scopes other than Application and
		/// Organization.
		/// </summary>
		public void SetProfileAttribute(object value, string attribute, ProfileScope scope = null)
		{
			if (scope == null)
			{
				this.SetProfileAttributeNative(value, attribute);
			}
			else
			{
				this.SetProfileAttributeNative(value, attribute, scope.ToLLProfileScope());
			}
		}

		void SetProfileAttributeNative(object value, string attribute)
		{
			// A boxed int such as 42 is widened to 42L and sent as a long, and a DateTime goes as
			// a Java date. Any other type, including double or bool, is sent as its ToString text.
			if (value is long || value is Int32)
			{
				LL.Localytics.SetProfileAttribute(attribute, Convert.ToInt64(value));
			}
			else if (value is DateTime)
			{
				LL.Localytics.SetProfileAttribute(attribute, this.ToJavaDate(value));
			}
			else
			{
				LL.Localytics.SetProfileAttribute(attribute, value.ToString());
			}
		}

		/// <summary>
		/// Same type dispatch as the unscoped overload, with the converted scope passed to each
		/// native call.
		/// </summary>
		void SetProfileAttributeNative(object value, string attribute, LL.Localytics.ProfileScope scope)
		{
			if (value is long || value is Int32)
			{
				LL.Localytics.SetProfileAttribute(attribute, Convert.ToInt64(value), scope);
			}
			else if (value is DateTime)
			{
				LL.Localytics.SetProfileAttribute(attribute, this.ToJavaDate(value), scope);
			}
			else
			{
				LL.Localytics.SetProfileAttribute(attribute, value.ToString(), scope);
			}
		}

		public void AddProfileAttributesToSet(object[] values, string attribute, ProfileScope scope = null)
		{
			if (scope == null)
			{
				this.AddProfileAttributesToSetNative(values, attribute);
			}
			else
			{
				this.AddProfileAttributesToSetNative(values, attribute, scope.ToLLProfileScope());
			}
		}

		void AddProfileAttributesToSetNative(object[] values, string attribute)
		{
			// An empty array makes no native call at all.
			if (values.Length > 0)
			{
				object firstValue = values[0];
				
				// Only the first element picks the overload, and every element is then converted
				// by that rule. With a long first element, the rest go through Convert.ToInt64;
				// with a DateTime first element, any non-DateTime element becomes null.
				if (firstValue is long || firstValue is Int32)
				{
					LL.Localytics.AddProfileAttributesToSet(attribute, this.ToLongArray(values));
				}
				else if (firstValue is DateTime)
				{
					LL.Localytics.AddProfileAttributesToSet(attribute, this.ToJavaDateArray(values));
				}
				else
				{
					LL.Localytics.AddProfileAttributesToSet(attribute, this.ToStringArray(values));
				}
			}
		}

		/// <summary>
		/// Scoped twin of the overload above, with the same first-element rule and the same
		/// empty-array no-op.
		/// </summary>
		void AddProfileAttributesToSetNative(object[] values, string attribute, LL.Localytics.ProfileScope scope)
		{
			if (values.Length > 0)
			{
				object firstValue = values[0];
				
				if (firstValue is long || firstValue is Int32)
				{
					LL.Localytics.AddProfileAttributesToSet(attribute, this.ToLongArray(values), scope);
				}
				else if (firstValue is DateTime)
				{
					LL.Localytics.AddProfileAttributesToSet(attribute, this.ToJavaDateArray(values), scope);
				}
				else
				{
					LL.Localytics.AddProfileAttributesToSet(attribute, this.ToStringArray(values), scope);
				}
			}
		}

		/// <summary>
		/// Mirrors AddProfileAttributesToSet: a null scope picks the unscoped path, otherwise the
		/// scope is converted first.
		/// </summary>
		public void RemoveProfileAttributesFromSet(object[] values, string attribute, ProfileScope scope = null)
		{
			if (scope == null)
			{
				this.RemoveProfileAttributesFromSetNative(values, attribute);
			}
			else
			{
				this.RemoveProfileAttributesFromSetNative(values, attribute, scope.ToLLProfileScope());
			}
		}

		/// <summary>
		/// Uses the same first-element type rule as the add methods, and an empty array is ignored.
		/// </summary>
		void RemoveProfileAttributesFromSetNative(object[] values, string attribute, LL.Localytics.ProfileScope scope)
		{
			if (values.Length > 0)
			{
				object firstValue = values[0];
				
				if (firstValue is long || firstValue is Int32)
				{
					LL.Localytics.RemoveProfileAttributesFromSet(attribute, this.ToLongArray(values), scope);
				}
				else if (firstValue is DateTime)
				{
					LL.Localytics.RemoveProfileAttributesFromSet(attribute, this.ToJavaDateArray(values), scope);
				}
				else
				{
					LL.Localytics.RemoveProfileAttributesFromSet(attribute, this.ToStringArray(values), scope);
				}
			}
		}

		void RemoveProfileAttributesFromSetNative(object[] values, string attribute)
		{
			if (values.Length > 0)
			{
				object firstValue = values[0];
				
				if (firstValue is long || firstValue is Int32)
				{
					LL.Localytics.RemoveProfileAttributesFromSet(attribute, this.ToLongArray(values));
				}
				else if (firstValue is DateTime)
				{
					LL.Localytics.RemoveProfileAttributesFromSet(attribute, this.ToJavaDateArray(values));
				}
				else
				{
					LL.Localytics.RemoveProfileAttributesFromSet(attribute, this.ToStringArray(values));
				}
			}
		}

		/// <summary>
		/// The int step is passed directly, and only a non-null scope is converted.
		/// </summary>
		public void IncrementProfileAttribute(int value, string attribute, ProfileScope scope = null)
		{
			if (scope == null)
			{
				LL.Localytics.IncrementProfileAttribute(attribute, value);
			}
			else
			{
				LL.Localytics.IncrementProfileAttribute(attribute, value, scope.ToLLProfileScope());
			}
		}

		public void DecrementProfileAttribute(int value, string attribute, ProfileScope scope = null)
		{
			if (scope == null)
			{
				LL.Localytics.DecrementProfileAttribute(attribute, value);
			}
			else
			{
				LL.Localytics.DecrementProfileAttribute(attribute, value, scope.ToLLProfileScope());
			}
		}

		public void DeleteProfileAttribute(string attribute, ProfileScope scope = null)
		{
			if (scope == null)
			{
				LL.Localytics.DeleteProfileAttribute(attribute);
			}
			else
			{
				LL.Localytics.DeleteProfileAttribute(attribute, scope.ToLLProfileScope());
			}
		}

		public string CustomerId
		{
			get { return LL.Localytics.CustomerId; }
			set { LL.Localytics.CustomerId = value; }
		}

		public void SetCustomerEmail(string email)
		{
			LL.Localytics.SetCustomerEmail(email);
		}

		public void SetCustomerFirstName(string firstName)
		{
			LL.Localytics.SetCustomerFirstName(firstName);
		}

		public void SetCustomerLastName(string lastName)
		{
			LL.Localytics.SetCustomerLastName(lastName);
		}

		public void SetCustomerFullName(string fullName)
		{
			LL.Localytics.SetCustomerFullName(fullName);
		}
		
		#endregion

		#region In-App Messaging

		/// <summary>
		/// Both directions go through the extension conversions, so a native location other than
		/// Left or Right makes the getter throw ArgumentException.
		/// </summary>
		public InAppMessageDismissButtonLocation InAppMessageDismissButtonLocation
		{
			get
			{
				return LL.Localytics.GetInAppMessageDismissButtonLocation().ToInAppMessageDismissButtonLocation();
			}
			set
			{
				LL.Localytics.SetInAppMessageDismissButtonLocation(value.ToLLInAppMessageDismissButtonLocation());
			}
		}

		/// <summary>
		/// Null attributes select the native overload without attributes rather than passing null
		/// through.
		/// </summary>
		public void TriggerInAppMessage(string triggerName, IDictionary<string, string> attributes = null)
		{
			if (attributes == null)
			{
				LL.Localytics.TriggerInAppMessage(triggerName);
			}
			else
			{
				LL.Localytics.TriggerInAppMessage(triggerName, attributes);
			}
		}

		public void DismissCurrentInAppMessage()
		{
			LL.Localytics.DismissCurrentInAppMessage();
		}
		
		#endregion
		
		#region Private members

		/// <summary>
		/// Counts milliseconds since 1970-01-01 by plain DateTime subtraction, which ignores
		/// DateTimeKind; for example, 1970-01-02 00:00 gives 86,400,000. Convert.ToInt64 rounds any
		/// fractional milliseconds, and non-DateTime input returns null.
		/// </summary>
		private Java.Util.Date ToJavaDate(object source)
		{
			if (source is DateTime)
			{
				DateTime date = (DateTime)source;
				var jTime = date - new DateTime (1970, 1, 1);
				var timecode = jTime.TotalMilliseconds;

				return new Java.Util.Date (Convert.ToInt64(timecode));
			}
			return null;
		}

		/// <summary>
		/// Convert.ToInt64 accepts boxed ints, longs and numeric strings; an element it cannot
		/// convert makes the whole conversion throw.
		/// </summary>
		private long[] ToLongArray(object[] source)
		{
			return Array.ConvertAll (source, Convert.ToInt64);
		}

		/// <summary>
		/// Each element goes through ToJavaDate, so non-DateTime elements become null entries.
		/// </summary>
		private Java.Util.Date[] ToJavaDateArray(object[] source)
		{
			return Array.ConvertAll (source, ToJavaDate);
		}

		/// <summary>
		/// Each element's ToString is used, so numbers and dates that follow a string first element
		/// are sent as text.
		/// </summary>
		private string[] ToStringArray (object[] source)
		{
			return Array.ConvertAll (source, x => x.ToString ());
		}
		
		#endregion
	}
}
