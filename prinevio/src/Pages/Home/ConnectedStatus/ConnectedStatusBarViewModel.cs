/*
 * Builds the localized status text for the signed-in user from their user type. Static tables map
 * each user type to a resource key and, for some types, to the date field shown in the message.
 * The constructor computes the text once. It recomputes it whenever the session manager reports
 * changed user data or an expired session, then raises change notifications for both the visible
 * and the accessibility label.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.User.Enum;
using NormeZo.CrossDevice;
using NormeZo.Localization;
using NormeZo.Utils.Converters;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.Home.ConnectedStatus
{
	public class ConnectedStatusBarViewModel : ViewModelBase
	{
		private readonly ISessionManager _sessionManager;
		private readonly ILocalizationResxProvider _localizationProvider;
		private const string DISPLAYED_DATE_FORMAT = "dd/MM/yyyy";
		private static readonly Mapper<UserType, string> _messagesByUserTypeMapper;
		private static readonly Dictionary<UserType, Func<PeUserInfo, DateTime>> _datesByUserTypeMapper;

		static ConnectedStatusBarViewModel()
		{
			// Each Mayotte variant shares the resource key of its non-Mayotte counterpart; user
			// types absent from this table get no message at all.
			var resxByUserType = new Mapper<UserType, string> {
				{ UserType.DE_REGISTERED, $"{nameof(ConnectedStatusBar)}_DE_Registered" },
				{ UserType.DE_MAYOTTE_REGISTERED, $"{nameof(ConnectedStatusBar)}_DE_Registered" },
				{ UserType.DE_DRAFT_NOT_SENT, $"{nameof(ConnectedStatusBar)}_DE_DraftNotSent" },
				{UserType.DE_MAYOTTE_DRAFT_NOT_SENT, $"{nameof(ConnectedStatusBar)}_DE_DraftNotSent" },
				{ UserType.DE_DRAFT_SENT, $"{nameof(ConnectedStatusBar)}_DE_DraftSent" },
				{ UserType.DE_MAYOTTE_DRAFT_SENT, $"{nameof(ConnectedStatusBar)}_DE_DraftSent" },
				{ UserType.DE_REMOVED, $"{nameof(ConnectedStatusBar)}_Removed" },
				{ UserType.DE_MAYOTTE_REMOVED, $"{nameof(ConnectedStatusBar)}_Removed" },
				{ UserType.DE_REMOVED_DRAFT_NOT_SENT, $"{nameof(ConnectedStatusBar)}_RemovedDraftNotSent" },
				{ UserType.DE_MAYOTTE_REMOVED_DRAFT_NOT_SENT, $"{nameof(ConnectedStatusBar)}_RemovedDraftNotSent" },
				{ UserType.DE_REMOVED_DRAFT_SENT, $"{nameof(ConnectedStatusBar)}_RemovedDraftSent" },
				{ UserType.DE_MAYOTTE_REMOVED_DRAFT_SENT, $"{nameof(ConnectedStatusBar)}_RemovedDraftSent" }
			};
			_messagesByUserTypeMapper = resxByUserType;

			// DRAFT_SENT, REMOVED_DRAFT_SENT and their Mayotte forms have no entry here, so their
			// messages are shown without a date.
			_datesByUserTypeMapper = new Dictionary<UserType, Func<PeUserInfo, DateTime>>{
				{ UserType.DE_REGISTERED, userInfo => userInfo.RegistrationDate },
				{ UserType.DE_DRAFT_NOT_SENT, userInfo => userInfo.DraftDeadlineDate },
				{ UserType.DE_REMOVED, userInfo => userInfo.RadiationDate },
				{ UserType.DE_REMOVED_DRAFT_NOT_SENT, userInfo => userInfo.DraftDeadlineDate },
				{ UserType.DE_MAYOTTE_REGISTERED, userInfo => userInfo.RegistrationDate },
				{ UserType.DE_MAYOTTE_DRAFT_NOT_SENT, userInfo => userInfo.DraftDeadlineDate },
				{ UserType.DE_MAYOTTE_REMOVED, userInfo => userInfo.RadiationDate },
				{ UserType.DE_MAYOTTE_REMOVED_DRAFT_NOT_SENT, userInfo => userInfo.DraftDeadlineDate },
			};
		}

		public ConnectedStatusBarViewModel(ISessionManager session, ILocalizationResxProvider localizationProvider)
		{
			_sessionManager = session;
			_localizationProvider = localizationProvider;
			_sessionManager.UserDataChanged += HandleOnUserLoginChanged;
			_sessionManager.SessionExpired += HandleOnSessionExpired;
			UpdateStatusLabel(session.CurrentUser);
		}

		public string StatusLabel { get; set; }
		public string AccessibilityStatusLabel { get; set; }

		private void HandleOnUserLoginChanged(IPeUser user)
		{
			MainThread.Invoke(() => UpdateStatusLabel(user));
		}

		private void HandleOnSessionExpired()
		{
			// CurrentUser is read when the queued call runs, not when the event was raised.
			MainThread.Invoke(() => UpdateStatusLabel(_sessionManager.CurrentUser));
		}

		private void UpdateStatusLabel(IPeUser user)
		{
			// Clearing first means an unmapped type, a missing UserInfo or an empty resource
			// string leaves an empty label, which the bar uses to collapse.
			StatusLabel = string.Empty;
			if (user?.UserInfo != null)
			{
				// Unmapped types fall back to default(string), which the next check treats like an
				// empty key.
				string messageKey = _messagesByUserTypeMapper.ToOrDefault(user.UserInfo.UserType, default(string));
				if (!string.IsNullOrEmpty(messageKey))
				{
					string messageBase = _localizationProvider.GetString(messageKey);
					DateTime dateTime = default(DateTime);
					bool withDate = false;
					if (_datesByUserTypeMapper.ContainsKey(user.UserInfo.UserType))
					{
						dateTime = _datesByUserTypeMapper[user.UserInfo.UserType].Invoke(user.UserInfo);
						withDate = true;
					}
					if (!string.IsNullOrEmpty(messageBase))
					{
						StatusLabel = FormatTextWithDates(messageBase, withDate, dateTime, DISPLAYED_DATE_FORMAT);
						// The same message is formatted twice: zero-padded dd/MM/yyyy for display,
						// and an unpadded day with the full month name for screen readers.
						AccessibilityStatusLabel = FormatTextWithDates(messageBase, withDate, dateTime, "d MMMM yyyy");
					}
				}
			}
			// Both notifications are raised on every path, including when the label was cleared,
			// so the view always re-evaluates visibility.
			RaisePropertyChanged(() => StatusLabel);
			RaisePropertyChanged(() => AccessibilityStatusLabel);
		}

		private string FormatTextWithDates(string textMessage, bool withDate, DateTime date, string dateFormat)
		{
			var description = string.Empty;
			// There are three outcomes. A dated type with a usable date fills the message's
			// parameter with the formatted date. A dated type whose date is MinValue, MaxValue or
			// default yields an empty string, which hides the bar. An undated type returns the
			// message unchanged.
			if (withDate && date < DateTime.MaxValue && date > DateTime.MinValue)
			{
				if (date != default(DateTime))
				{
					description = ParameterizedStringFormater.Format(textMessage, new[] { date.ToString(dateFormat) });
				}
			}
			else if (!withDate)
			{
				return textMessage;
			}
			return description;
		}
	}
}
