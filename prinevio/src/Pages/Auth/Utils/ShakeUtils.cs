/*
 * Gives a view a brief horizontal shake, optionally with a short double vibration that runs in the
 * background while the animation plays.
 */
using System;
using System.Threading.Tasks;
using Plugin.Vibrate;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Auth.Utils
{
	public static class ShakeUtils
	{
		private const uint ANIM_RATE = 64;
		private const uint ANIM_LENGTH = 250;
		private const double SHAKE_VELOCITY = 2.0;
		private const double SHAKE_AMPLITUDE = 8.0;

		public static void Shake(VisualElement view, Action callback = null)
		{
			view.AbortAnimation("shake");
			view.Animate("shake", new Action<double>(arg =>
			{
				// arg goes from 0 to 1 over 250 ms, so with velocity 2 the sine makes two full
				// cycles, swinging up to 8 units each way.
				var sine = Math.Sin(2.0 * SHAKE_VELOCITY * Math.PI * arg);
				view.TranslationX = sine * SHAKE_AMPLITUDE;
			}),
			length: ANIM_LENGTH,
			rate: ANIM_RATE,
			easing: Easing.Linear,
			finished: (v, r) =>
			{
				// Puts the view back at its resting offset before the optional callback runs.
				view.TranslationX = 0;
				callback?.Invoke();
			});
		}

		public static void ShakeAndVibrate(VisualElement view, Action callback = null)
		{
			Vibrate();
			Shake(view, callback);
		}
		
		private static void Vibrate()
		{
			if(!CrossVibrate.Current.CanVibrate) {return;}
			// Runs on a background task so the shake is not held up: two 15 ms pulses 250 ms
			// apart, with any exception swallowed.
			Task.Run(async () =>
			{
				try
				{
					const int numberOfVibrations = 2;
					for (var i = 0; i < numberOfVibrations; i++)
					{
						CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(15));
						await Task.Delay(250);
					}
				}
				catch (Exception)
				{ }
			});
		}
	}
}
