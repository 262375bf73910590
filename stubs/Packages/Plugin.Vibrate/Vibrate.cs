// Stand-in for Xam.Plugins.Vibrate: CrossVibrate.Current, the stand-in phone's vibration motor. The
// phone sets VibrateImplementation.Motor to show a vibration; with no motor set, the phone cannot vibrate.
using System;

namespace Plugin.Vibrate.Abstractions
{
	public interface IVibrate
	{
		bool CanVibrate { get; }

		void Vibration(TimeSpan? duration = null);
	}
}

namespace Plugin.Vibrate
{
	using Plugin.Vibrate.Abstractions;

	public static class CrossVibrate
	{
		public static IVibrate Current { get; } = new VibrateImplementation();
	}

	public class VibrateImplementation : IVibrate
	{
		// Set by the stand-in phone.
		public static Action<TimeSpan> Motor { get; set; }

		public bool CanVibrate => Motor != null;

		// Half a second when no duration is given.
		public void Vibration(TimeSpan? duration = null) => Motor?.Invoke(duration ?? TimeSpan.FromMilliseconds(500));
	}
}
