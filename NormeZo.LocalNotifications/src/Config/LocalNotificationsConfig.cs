/*
 * Per-notification options: when to fire, and whether to vibrate and sound.
 */
using System;

namespace NormeZo.LocalNotifications.Config
{
	public class LocalNotificationsConfig
	{
	    public LocalNotificationsConfig()
	    {
	    }

	    public DateTime NotifyTime { get; set; }

        public bool HasVibrationAndSound { get; set; }
	}
}
