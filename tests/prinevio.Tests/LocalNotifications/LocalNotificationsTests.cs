using System;
using System.Collections.Generic;
using NormeZo.LocalNotifications.Config;
using NormeZo.LocalNotifications.Services;
using NormeZo.LocalNotifications.Services.LifeCycle;
using Plugin.Settings.Abstractions;
using Xunit;

namespace prinevio.Tests.LocalNotifications
{
	public class LocalNotificationsTests
	{
		class MemorySettings : ISettings
		{
			readonly Dictionary<string, object> _values = new Dictionary<string, object>();
			public T GetValueOrDefault<T>(string key, T defaultValue = default(T)) => _values.TryGetValue(key, out var v) ? (T)v : defaultValue;
			public void AddOrUpdateValue<T>(string key, T value) => _values[key] = value;
			public void Remove(string key) => _values.Remove(key);
			public bool Contains(string key) => _values.ContainsKey(key);
		}

		class Phone : INativeLocalNotifications, ILocalNotificationsReceiver
		{
			public readonly List<int> Shown = new List<int>();
			public event Action<int> LocalNotificationReceived;
			public event Action<int> AppStartedByLocalNotification;
			public void Show(int id, string title, string body, LocalNotificationsConfig config = null) => Shown.Add(id);
			public void Cancel(int id) => Shown.Remove(id);
			public void Fire(int id) => LocalNotificationReceived(id);
		}

		[Fact]
		public void ShownNotificationIsPendingUntilItFires()
		{
			// The status-update reminder is scheduled only when IsExist says none is pending.
			var settings = new MemorySettings();
			var phone = new Phone();
			var service = new LocalNotificationsService(phone, settings);
			new LocalNotificationsLifeCycleManager(phone, settings);

			service.Show(7, "title", "body");
			service.Show(7, "title", "body");
			Assert.True(service.IsExist(7));
			Assert.Equal(new[] { 7 }, phone.Shown);

			phone.Fire(7);
			Assert.False(service.IsExist(7));
		}
	}
}
