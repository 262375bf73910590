// Stand-in for Xamarin.Forms.Forms.Init (Xamarin.Forms.Platform.Android), which MainActivity calls first:
// the platform services Forms runs on (the phone's UI thread loop, its timers and animation ticker), the
// device's screen, the system styles, the store of Application.Properties and the isolated storage, all
// on this machine; files go to the phone's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using StandIns;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace StandIn.Phone
{
	public static class FormsPlatform
	{
		/// <summary>
		/// Forms.Init's work, on the phone's UI thread.
		/// </summary>
		public static void Init()
		{
			var loop = StandInPhone.Current.Loop;
			Device.PlatformServices = new PlatformServices(loop);
			Device.Info = new PhoneDeviceInfo();
			Device.SetIdiom(TargetIdiom.Phone);
			Device.SetFlags(new string[0]);
			DependencyService.Register<ISystemResourcesProvider, SystemResources>();
			DependencyService.Register<IDeserializer, PropertiesStore>();
		}

		sealed class PlatformServices : IPlatformServices
		{
			static readonly HttpClient Http = new HttpClient();
			readonly UiLoop _loop;

			public PlatformServices(UiLoop loop)
			{
				_loop = loop;
			}

			public bool IsInvokeRequired => !_loop.IsOnLoopThread;

			public string RuntimePlatform => Device.Android;

			public OSAppTheme RequestedTheme => OSAppTheme.Light;

			public void BeginInvokeOnMainThread(Action action) => _loop.Post(_ => action(), null);

			/// <summary>
			/// As Android's Handler.PostDelayed: the callback runs on the UI thread and is armed again
			/// only once it has returned true.
			/// </summary>
			public void StartTimer(TimeSpan interval, Func<bool> callback)
			{
				Timer timer = null;
				timer = new Timer(_ => _loop.Post(__ =>
				{
					if (callback())
						timer.Change(interval, Timeout.InfiniteTimeSpan);
					else
						timer.Dispose();
				}, null), null, interval, Timeout.InfiniteTimeSpan);
			}

			public Ticker CreateTicker() => new LoopTicker(_loop);

			public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

			// Android's sizes in scaled pixels.
			public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
			{
				switch (size)
				{
					case NamedSize.Micro: return 10;
					case NamedSize.Medium: return 17;
					case NamedSize.Large: return 22;
					case NamedSize.Body: return 16;
					case NamedSize.Caption: return 12;
					case NamedSize.Header: return 96;
					case NamedSize.Title: return 24;
					case NamedSize.Subtitle: return 16;
					default: return 14;
				}
			}

			public Color GetNamedColor(string name) => Color.Default;

			// No view is drawn: nothing has a native size.
			public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

			public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Http.GetStreamAsync(uri, cancellationToken);

			public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorage(DataFolder.File("IsolatedStorage"));

			public string GetHash(string input) => GetMD5Hash(input);

			public string GetMD5Hash(string input)
			{
				var hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
				return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
			}

			public void OpenUriAction(Uri uri) => StandInPhone.Current.Event("opened: " + uri);

			public void QuitApplication() => StandInPhone.Current.Activity.Finish();
		}

		/// <summary>
		/// Animation frames every 16 ms, on the UI thread.
		/// </summary>
		sealed class LoopTicker : Ticker
		{
			readonly UiLoop _loop;
			Timer _timer;

			public LoopTicker(UiLoop loop)
			{
				_loop = loop;
			}

			protected override void EnableTimer() =>
				_timer = new Timer(_ => _loop.Post(__ => SendSignals(), null), null, 16, 16);

			protected override void DisableTimer()
			{
				_timer?.Dispose();
				_timer = null;
			}
		}

		/// <summary>
		/// A 360 x 640 dp phone at 3 pixels a dp, held upright.
		/// </summary>
		sealed class PhoneDeviceInfo : DeviceInfo
		{
			public override Size PixelScreenSize => new Size(1080, 1920);

			public override Size ScaledScreenSize => new Size(360, 640);

			public override double ScalingFactor => 3;
		}

		/// <summary>
		/// The Device.Styles Android gives, as Label styles.
		/// </summary>
		sealed class SystemResources : ISystemResourcesProvider
		{
			public IResourceDictionary GetSystemResources()
			{
				var resources = new ResourceDictionary();
				void Add(string key, double size) =>
					resources.Add(key, new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } });
				Add(Device.Styles.TitleStyleKey, 24);
				Add(Device.Styles.SubtitleStyleKey, 16);
				Add(Device.Styles.BodyStyleKey, 16);
				Add(Device.Styles.CaptionStyleKey, 12);
				Add(Device.Styles.ListItemTextStyleKey, 16);
				Add(Device.Styles.ListItemDetailTextStyleKey, 14);
				return resources;
			}
		}

		/// <summary>
		/// Application.Properties, kept as Android keeps them: one data-contract file in the app's files.
		/// </summary>
		sealed class PropertiesStore : IDeserializer
		{
			const string FileName = "PropertyStore.forms";
			static readonly object Lock = new object();

			public Task<IDictionary<string, object>> DeserializePropertiesAsync()
			{
				lock (Lock)
				{
					var path = DataFolder.File(FileName);
					if (!File.Exists(path))
						return Task.FromResult<IDictionary<string, object>>(null);
					using (var stream = File.OpenRead(path))
						return Task.FromResult((IDictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(stream));
				}
			}

			public Task SerializePropertiesAsync(IDictionary<string, object> properties)
			{
				lock (Lock)
				{
					using (var stream = File.Create(DataFolder.File(FileName)))
						new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(stream, new Dictionary<string, object>(properties));
				}
				return Task.CompletedTask;
			}
		}

		/// <summary>
		/// The app's isolated storage: a folder of the phone's data folder.
		/// </summary>
		sealed class IsolatedStorage : IIsolatedStorageFile
		{
			readonly string _root;

			public IsolatedStorage(string root)
			{
				_root = root;
				Directory.CreateDirectory(root);
			}

			string Full(string path) => Path.Combine(_root, path.TrimStart('/', '\\'));

			public Task CreateDirectoryAsync(string path)
			{
				Directory.CreateDirectory(Full(path));
				return Task.CompletedTask;
			}

			public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

			public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

			public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));

			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
				Task.FromResult<Stream>(new FileStream(Full(path), mode, access));

			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
				Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
		}
	}
}
