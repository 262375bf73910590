/*
 * Tracks which screen is current and keeps the latest navigation record for each screen key.
 * EnterScreen closes the current record by freezing its elapsed time and filling in its
 * destination and action, then raises ScreenExiting with it. It next makes a new record current,
 * stores it in the map and raises ScreenEntering. PrepareExitAction sets a pending action name
 * that EnterScreen copies into both records and then clears.
 */
using System;
using System.Collections.Generic;
using NodaTime;
using NormeZo.LoggerFacade;

namespace SeldeTo.Analytics.Navigation
{
	public class DefaultAnalyticsNavigationMonitor : IAnalyticsNavigationMonitor, IAnalyticsNavigationController
	{
		private static readonly ILogger Logger = Log.ForContext<DefaultAnalyticsNavigationMonitor>();

		public IClock Clock { get; set; }

		private readonly Dictionary<string, AnalyticsScreenNavigationInfo> _navigationMap = new Dictionary<string, AnalyticsScreenNavigationInfo>();
		private AnalyticsScreenNavigationInfo _currentInfo = null;

		private readonly object _mutex = new object();
		/// <summary>
		/// Starting with an empty delegate lets the events be raised without a null check.
		/// </summary>
		public event EventHandler<ScreenChangedEventArgs> ScreenEntering = delegate{};
		public event EventHandler<ScreenChangedEventArgs> ScreenExiting = delegate{};

		public DefaultAnalyticsNavigationMonitor() : this(SystemClock.Instance){}

		public DefaultAnalyticsNavigationMonitor(IClock clock){
			Clock = clock;
		}

		public IAnalyticsScreenNavigationInfo CurrentNavigationInfo {
			get { return _currentInfo; }
		}

		public IAnalyticsScreenNavigationInfo GetNavigationInfo(string screenNale){
			// The current record is checked before the map, and a key never entered returns null.
			// screenNale must not be null, since Equals is called on it.
			if(screenNale.Equals(_currentInfo?.ScreenName)){
				return _currentInfo;
			}
			AnalyticsScreenNavigationInfo analyticsScreenNavigationInfo;
			_navigationMap.TryGetValue(screenNale, out analyticsScreenNavigationInfo);
			return analyticsScreenNavigationInfo;
		}

		public bool CanReEnterScreen { get; set; }
		private string _currentAction;

		public void EnterScreen(string screenKey){
			// Unless CanReEnterScreen is set, entering the screen that is already current is
			// ignored, and its record and timing stay untouched.
			if(!CanReEnterScreen && _currentInfo != null && screenKey.Equals(_currentInfo.ScreenName)){
				Logger.Debug("skip re-enter for screen: {0}", screenKey);
				return;
			}
			var info = new AnalyticsScreenNavigationInfo(screenKey, Clock){
				SourceScreenName = _currentInfo?.ScreenName, 
				ActionName = _currentAction};
			if (_currentInfo != null) {
				lock (_mutex) {
					FixCurrentInfoWithDest(screenKey);
				}
				ScreenExiting(this, new ScreenChangedEventArgs(_currentInfo));
			}

			lock (_mutex) {
				// This second call leaves the elapsed time unchanged, because GetElapsedTime now
				// returns the value frozen by the first call.
				FixCurrentInfoWithDest(screenKey);
				_currentInfo = info;
				// Overwrites any earlier record for the same key, so the map holds only the latest
				// visit.
				_navigationMap[screenKey] = _currentInfo;
			}
			ScreenEntering(this, new ScreenChangedEventArgs(info));
			_currentAction = null;
		}

		public void PrepareExitAction(string exitAction){
			_currentAction = exitAction;
		}

		private void FixCurrentInfoWithDest(string dest){
			if (_currentInfo == null){
				return;
			}

			lock (_currentInfo) {
				_currentInfo.SetElapsedTime(_currentInfo.GetElapsedTime());
				_currentInfo.DestScreenName = dest;
				_currentInfo.ActionName = _currentAction;
			}
		}
	}

	public class ScreenChangedEventArgs : EventArgs
	{
		public readonly IAnalyticsScreenNavigationInfo Info;

		public ScreenChangedEventArgs(IAnalyticsScreenNavigationInfo info)
		{
			Info = info;
		}
	}
}
