// Stand-in for Xamarin.Forms' FormsAppCompatActivity (Xamarin.Forms.Platform.Android) and Android's
// Intent, as MainActivity uses them: the phone calls the activity's life-cycle methods on its UI thread
// in Android's order, LoadApplication hands the phone the Forms application to show, and the base
// methods tell the application of start, sleep and resume and handle back as Forms does.
using System;
using Xamarin.Forms;

namespace StandIn.Phone
{
	/// <summary>
	/// What starts or wakes the activity: a link (Data) or a local notification's id (the "notifId" extra).
	/// </summary>
	public sealed class Intent
	{
		public Uri Data { get; set; }

		public int? NotificationId { get; set; }
	}

	public abstract class FormsActivity
	{
		enum State { None, Create, Start, Resume, Pause, Stop, Restart, Destroy }

		State _previous, _current;

		public Intent Intent { get; internal set; } = new Intent();

		internal StandInPhone Phone { get; set; }

		internal Application Application { get; private set; }

		protected internal virtual void OnCreate() => Changed(State.Create);

		protected internal virtual void OnStart() => Changed(State.Start);

		protected internal virtual void OnResume() => Changed(State.Resume);

		protected internal virtual void OnPause() => Changed(State.Pause);

		protected internal virtual void OnStop() => Changed(State.Stop);

		protected internal virtual void OnRestart() => Changed(State.Restart);

		protected internal virtual void OnDestroy() => Changed(State.Destroy);

		protected internal virtual void OnNewIntent(Intent intent)
		{
		}

		/// <summary>
		/// The page on top handles back first (a navigation page pops); else the activity finishes.
		/// </summary>
		protected internal virtual void OnBackPressed()
		{
			var root = Phone.RootPage;
			if (root == null || !root.SendBackButtonPressed())
				Finish();
		}

		protected void LoadApplication(Application application)
		{
			Application = application;
			Application.SetCurrentApplication(application);
			Phone.Watch(application);
		}

		/// <summary>
		/// The activity goes away after the current work: pause, stop and destroy.
		/// </summary>
		public void Finish() => Phone.Finish();

		/// <summary>
		/// As Forms' activity: the application starts with the first start, sleeps when stopped and
		/// resumes when restarted.
		/// </summary>
		void Changed(State state)
		{
			_previous = _current;
			_current = state;
			if (Application == null)
				return;
			if (_previous == State.Create && _current == State.Start)
				Application.SendStart();
			else if (_previous == State.Stop && _current == State.Restart)
				Application.SendResume();
			else if (_previous == State.Pause && _current == State.Stop)
				Application.SendSleep();
		}
	}
}
