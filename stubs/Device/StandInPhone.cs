// Stand-in for the Android phone the app runs on, and for what Forms' Android platform does for the app
// there: it runs the activity on its UI thread, shows the pages on top (and tells them they appear or
// disappear), shows the alerts, action sheets and prompts pages send, the popups and overlays put on
// top of the page, toasts, notifications and other apps started, and it takes the user's input one
// command at a time: tap, type, pick, back, answer, wait, screen, quit. After each input it lets the app
// settle (no work queued on the UI thread, no HTTP request in flight) and shows the screen as text.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace StandIn.Phone
{
	public sealed partial class StandInPhone : IDisposable
	{
		static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(150);
		static readonly TimeSpan MaxSettle = TimeSpan.FromSeconds(15);

		readonly List<string> _events = new List<string>();
		readonly List<Overlay> _overlays = new List<Overlay>();
		readonly List<PhoneDialog> _dialogs = new List<PhoneDialog>();
		readonly HashSet<Page> _busy = new HashSet<Page>();
		readonly ConditionalWeakTable<Element, object> _attached = new ConditionalWeakTable<Element, object>();
		readonly ConditionalWeakTable<ListView, Dictionary<object, Cell>> _rows = new ConditionalWeakTable<ListView, Dictionary<object, Cell>>();
		List<Page> _shown = new List<Page>();
		bool _finishing;

		StandInPhone(FormsActivity activity)
		{
			Activity = activity;
			activity.Phone = this;
			Loop = new UiLoop();
			Loop.Error += e =>
			{
				Console.WriteLine(e);
				Event("!! unhandled " + e.GetType().Name + ": " + e.Message);
			};
			Browser = new Browser();
		}

		/// <summary>
		/// The phone running now (the platform classes reach it here).
		/// </summary>
		public static StandInPhone Current { get; private set; }

		public FormsActivity Activity { get; }

		internal UiLoop Loop { get; }

		internal Browser Browser { get; }

		/// <summary>
		/// True once the activity is destroyed: the phone takes no more input.
		/// </summary>
		public bool Closed { get; private set; }

		internal IReadOnlyList<Overlay> Overlays => _overlays;

		internal PhoneDialog Dialog => _dialogs.LastOrDefault();

		internal bool IsBusy => _busy.Count > 0;

		/// <summary>
		/// Switches the phone on and starts the activity (create, start, resume) with the intent,
		/// then waits for the app to settle. The stand-in servers must already run.
		/// </summary>
		public static StandInPhone Start(FormsActivity activity, Intent intent = null)
		{
			HttpTracker.Start();
			var phone = Current = new StandInPhone(activity);
			Hardware.Install(phone);
			activity.Intent = intent ?? new Intent();
			MessagingCenter.Subscribe<Page, AlertArguments>(phone, Page.AlertSignalName, (_, a) => phone.ShowAlert(a));
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(phone, Page.ActionSheetSignalName, (_, a) => phone.ShowActionSheet(a));
			MessagingCenter.Subscribe<Page, PromptArguments>(phone, Page.PromptSignalName, (_, a) => phone.ShowPrompt(a));
			MessagingCenter.Subscribe<Page, bool>(phone, Page.BusySetSignalName, (page, busy) => { if (busy) phone._busy.Add(page); else phone._busy.Remove(page); });
			phone.Lifecycle(() =>
			{
				activity.OnCreate();
				activity.OnStart();
				activity.OnResume();
			});
			phone.Settle();
			return phone;
		}

		/// <summary>
		/// The page Forms shows: the top modal page, else the application's main page.
		/// </summary>
		public Page RootPage
		{
			get
			{
				var main = Application.Current?.MainPage;
				return main?.Navigation.ModalStack.LastOrDefault() ?? main;
			}
		}

		/// <summary>
		/// A line shown once, under the next screen (a toast, a vibration, another app started).
		/// </summary>
		public void Event(string line)
		{
			lock (_events)
				_events.Add(line);
		}

		internal List<string> TakeEvents()
		{
			lock (_events)
			{
				var events = _events.ToList();
				_events.Clear();
				return events;
			}
		}

		/// <summary>
		/// Shows a view or page over the page on top (a popup, a snackbar); modal ones take every tap.
		/// touchedOutside runs when the user touches something under it. On the UI thread.
		/// </summary>
		public void ShowOverlay(VisualElement view, string kind, bool modal, Action touchedOutside = null)
		{
			var overlay = new Overlay { View = view, Kind = kind, Modal = modal, TouchedOutside = touchedOutside };
			if (view is Page page && page.Parent == null)
			{
				page.Parent = Application.Current;
				overlay.Parented = true;
			}
			_overlays.Add(overlay);
		}

		public void HideOverlay(VisualElement view)
		{
			var overlay = _overlays.FirstOrDefault(o => o.View == view);
			if (overlay == null)
				return;
			_overlays.Remove(overlay);
			SyncPages();
			if (overlay.Parented)
				view.Parent = null;
		}

		/// <summary>
		/// A touch on the screen's layer (0: the page, n: the n-th overlay) is outside every overlay above it.
		/// </summary>
		internal void TouchAt(int layer)
		{
			for (var i = _overlays.Count - 1; i >= 0 && i >= layer; i--)
				_overlays[i].TouchedOutside?.Invoke();
		}

		/// <summary>
		/// Shows a dialog of the phone itself (a permission, the fingerprint sensor, a file to pick) and
		/// calls answer with the button pressed (null for back) and the text typed.
		/// </summary>
		public void Ask(string kind, string title, string message, string field, Action<string, string> answer, params string[] buttons) =>
			Loop.Post(_ => _dialogs.Add(new PhoneDialog { Kind = kind, Title = title, Message = message, Field = field, Buttons = buttons.ToList(), Answer = answer }), null);

		void ShowAlert(AlertArguments a) => _dialogs.Add(new PhoneDialog
		{
			Kind = "alert", Title = a.Title, Message = a.Message,
			Buttons = new[] { a.Accept, a.Cancel }.Where(b => b != null).ToList(),
			Answer = (button, _) => a.SetResult(button != null && button == a.Accept)
		});

		void ShowActionSheet(ActionSheetArguments a) => _dialogs.Add(new PhoneDialog
		{
			Kind = "action sheet", Title = a.Title,
			Buttons = (a.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { a.Destruction, a.Cancel }).Where(b => b != null).ToList(),
			Answer = (button, _) => a.SetResult(button)
		});

		void ShowPrompt(PromptArguments a) => _dialogs.Add(new PhoneDialog
		{
			Kind = "prompt", Title = a.Title, Message = a.Message, Field = a.Placeholder ?? "text", Text = a.InitialValue ?? "",
			Buttons = new[] { a.Accept, a.Cancel }.Where(b => b != null).ToList(),
			Answer = (button, text) => a.SetResult(button != null && button == a.Accept ? text : null)
		});

		/// <summary>
		/// The dialog leaves the screen before its answer runs: the answer may open the next one.
		/// </summary>
		internal void AnswerDialog(PhoneDialog dialog, string button)
		{
			_dialogs.Remove(dialog);
			dialog.Answer(button, dialog.Text);
		}

		/// <summary>
		/// Runs one command and returns the screen after it (with a "??" line first when the command
		/// could not be done).
		/// </summary>
		public string Do(string command)
		{
			command = (command ?? "").Trim();
			var space = command.IndexOf(' ');
			var verb = (space < 0 ? command : command.Substring(0, space)).ToLowerInvariant();
			var rest = space < 0 ? "" : command.Substring(space + 1).Trim();
			if (Closed)
				return "?? the phone is off\n";
			string problem = null;
			try
			{
				switch (verb)
				{
					case "":
					case "screen":
						break;
					case "tap":
						problem = Loop.Invoke(() => TextScreen.Tap(this, rest));
						break;
					case "type":
						problem = Loop.Invoke(() => TextScreen.Type(this, rest));
						break;
					case "pick":
						problem = Loop.Invoke(() => TextScreen.Pick(this, rest));
						break;
					case "answer":
						problem = Loop.Invoke(() => TextScreen.Answer(this, rest));
						break;
					case "back":
						Loop.Invoke(() =>
						{
							if (Dialog != null)
								AnswerDialog(Dialog, null);
							else
								Activity.OnBackPressed();
						});
						break;
					case "wait":
						if (!double.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var seconds) || seconds < 0)
							problem = "wait takes a number of seconds";
						else
							Thread.Sleep(TimeSpan.FromSeconds(seconds));
						break;
					case "quit":
						Loop.Invoke(() => Activity.Finish());
						break;
					default:
						problem = "commands: tap <text>, type <field> <text>, pick <row>, back, answer <button>, wait <seconds>, screen, quit";
						break;
				}
			}
			catch (Exception e) when (!(e is InvalidOperationException && Closed))
			{
				problem = "the app threw " + e.GetType().Name + ": " + e.Message;
			}
			Settle();
			var screen = Screen();
			return problem == null ? screen : "?? " + problem + "\n" + screen;
		}

		/// <summary>
		/// The screen as text (the phone's display); taking it shows the one-time lines once.
		/// </summary>
		public string Screen()
		{
			if (Closed)
				return "(the app has closed)\n" + string.Concat(TakeEvents().Select(e => e + "\n"));
			return Loop.Invoke(() => TextScreen.Render(this));
		}

		/// <summary>
		/// Waits until the app is idle: no work queued on the UI thread for a moment, no HTTP request in
		/// flight, and every page shown told it appears (which may start more work).
		/// </summary>
		public void Settle()
		{
			var clock = Stopwatch.StartNew();
			while (!Closed && clock.Elapsed < MaxSettle)
			{
				if (Loop.IsIdle && HttpTracker.InFlight == 0 && Loop.SinceLastRun >= Quiet)
				{
					bool changed;
					try { changed = Loop.Invoke(SyncPages); }
					catch (InvalidOperationException) when (Closed) { break; }
					if (!changed && Loop.IsIdle && HttpTracker.InFlight == 0)
						return;
				}
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// As the platform does when pages come and go: pages no longer shown disappear, shown pages
		/// get their platform (so their alerts are sent) and appear, and shown views get what their
		/// renderers would do. True when anything changed.
		/// </summary>
		internal bool SyncPages()
		{
			var shown = ShownPages();
			var changed = !shown.SequenceEqual(_shown);
			Left(shown);
			_shown = shown;
			// As the activity's window: the pages shown fill the screen.
			var screen = new Rectangle(Point.Zero, Device.Info.ScaledScreenSize);
			foreach (var page in shown.Where(p => p.Bounds != screen))
			{
				page.Layout(screen);
				changed = true;
			}
			foreach (var page in shown)
			{
				page.IsPlatformEnabled = true;
				changed |= Attach(page);
				page.SendAppearing();
			}
			foreach (var overlay in _overlays.Where(o => !(o.View is Page)))
				changed |= Attach(overlay.View);
			Shown();
			return changed;
		}

		List<Page> ShownPages()
		{
			var shown = new List<Page>();
			if (RootPage != null)
				shown.AddRange(Chain(RootPage));
			foreach (var overlay in _overlays)
			{
				if (overlay.View is Page page)
					shown.AddRange(Chain(page));
			}
			return shown;
		}

		/// <summary>
		/// The pages shown that are no longer among those given disappear.
		/// </summary>
		void Left(List<Page> shown)
		{
			foreach (var page in _shown.Except(shown).Reverse())
				page.SendDisappearing();
		}

		/// <summary>
		/// The app's part (App/): a view on screen that a renderer of the app's libraries drives.
		/// </summary>
		partial void Attaching(Element element);

		/// <summary>
		/// The app's part (App/): the screen is drawn; views no longer on it lose their renderers.
		/// </summary>
		partial void Shown();

		/// <summary>
		/// The page and the pages it shows: a navigation page's top page, a tabbed or carousel page's
		/// current page, a flyout page's detail (and its flyout when open).
		/// </summary>
		internal static IEnumerable<Page> Chain(Page page)
		{
			yield return page;
			IEnumerable<Page> inner = null;
			if (page is IPageContainer<Page> container && container.CurrentPage != null)
				inner = Chain(container.CurrentPage);
			else if (page is FlyoutPage flyout)
				inner = (flyout.IsPresented ? Chain(flyout.Flyout) : Enumerable.Empty<Page>()).Concat(flyout.Detail != null ? Chain(flyout.Detail) : Enumerable.Empty<Page>());
			if (inner != null)
			{
				foreach (var p in inner)
					yield return p;
			}
		}

		/// <summary>
		/// What renderers do once a view is on screen: a web view loads its source, a scroll view
		/// answers scroll requests. True when a view was new.
		/// </summary>
		bool Attach(Element element)
		{
			Attaching(element);
			if (element is VisualElement visual)
				visual.IsPlatformEnabled = true;
			var changed = false;
			if (!_attached.TryGetValue(element, out _))
			{
				_attached.Add(element, null);
				if (element is WebView web)
				{
					Browser.Attach(web);
					changed = true;
				}
				else if (element is NavigationPage navigation)
				{
					// As Android's renderer: the page leaving disappears as the navigation starts.
					var controller = (INavigationPageController)navigation;
					// A push or a pop to the root has already changed the stack; a page popped or removed is still in it.
					controller.PushRequested += (s, e) => Left(ShownPages());
					controller.PopToRootRequested += (s, e) => Left(ShownPages());
					controller.PopRequested += (s, e) => Leaving(e.Page);
					controller.RemovePageRequested += (s, e) => Leaving(e.Page);
				}
				else if (element is MultiPage<Page> multi)
				{
					// As a tab page's renderer: the step that stops being current disappears at once.
					multi.CurrentPageChanged += (s, e) => Left(ShownPages());
					multi.PagesChanged += (s, e) => Left(ShownPages());
				}
				else if (element is Picker || element is DatePicker || element is TimePicker)
					((VisualElement)element).FocusChangeRequested += (s, e) => PickerFocus((VisualElement)element, e);
				else if (element is ScrollView scroll)
				{
					scroll.ScrollToRequested += (s, e) => Loop.Post(_ =>
					{
						var controller = (IScrollViewController)scroll;
						var to = e.Mode == ScrollToMode.Element
							? controller.GetScrollPositionForElement((VisualElement)e.Element, e.Position)
							: new Point(e.ScrollX, e.ScrollY);
						controller.SetScrolledPosition(to.X, to.Y);
						controller.SendScrollFinished();
					}, null);
				}
			}
			if (element is ListView list)
				changed |= Rows(list);
			if (element is CarouselPage carousel)
			{
				// As the tab page's renderer: its header and footer views are its children on screen.
				var (header, footer) = TextScreen.Bars(carousel);
				foreach (var bar in new[] { header, footer }.Where(b => b != null))
				{
					if (bar.Parent == null)
						bar.Parent = carousel;
					changed |= Attach(bar);
				}
			}
			foreach (var child in ((IElementController)element).LogicalChildren.ToList())
			{
				// A page inside is attached when it is shown.
				if (!(child is Page))
					changed |= Attach(child);
			}
			return changed;
		}

		/// <summary>
		/// As Android's list adapter: a row drawn (every row of a list on screen: the text screen shows
		/// them all) appears, a row no longer drawn disappears; the rows' views get their renderers.
		/// True when a row appeared.
		/// </summary>
		bool Rows(ListView list)
		{
			var drawn = new Dictionary<object, Cell>();
			if (Drawn(list))
			{
				var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
				var cells = list.IsGroupingEnabled
					? Enumerable.Range(0, items.Count).SelectMany(g => items.GetGroup(g).ToList())
					: Enumerable.Range(0, items.Count).Select(i => items[i]);
				foreach (var cell in cells.ToList())
				{
					if (cell.BindingContext != null)
						drawn[cell.BindingContext] = cell;
				}
			}
			var controller = (IListViewController)list;
			var appeared = _rows.GetOrCreateValue(list);
			foreach (var gone in appeared.Keys.Where(item => !drawn.ContainsKey(item)).ToList())
			{
				controller.SendCellDisappearing(appeared[gone]);
				appeared.Remove(gone);
			}
			var changed = false;
			foreach (var row in drawn)
			{
				changed |= Attach(row.Value);
				if (appeared.ContainsKey(row.Key))
					continue;
				appeared[row.Key] = row.Value;
				controller.SendCellAppearing(row.Value);
				changed = true;
			}
			return changed;
		}

		static bool Drawn(Element element)
		{
			for (var e = element; e != null && !(e is Page); e = e.Parent)
			{
				if (e is VisualElement visual && (!visual.IsVisible || visual.Opacity <= 0))
					return false;
			}
			return true;
		}

		/// <summary>
		/// As Android's picker renderers answer Focus() and Unfocus(): focused, the picker opens its
		/// dialog (a picker's items, or a date or time to type); the dialog's answer sets the value and
		/// the picker loses the focus.
		/// </summary>
		void PickerFocus(VisualElement field, VisualElement.FocusRequestArgs e)
		{
			e.Result = true;
			var open = _dialogs.FirstOrDefault(d => d.Of == field);
			if (!e.Focus)
			{
				if (open != null)
					_dialogs.Remove(open);
				field.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
				return;
			}
			if (open != null)
				return;
			field.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
			var picker = field as Picker;
			_dialogs.Add(new PhoneDialog
			{
				Kind = picker != null ? "picker" : field is DatePicker ? "date picker" : "time picker", Title = picker?.Title, Of = field,
				Field = picker != null ? null : field is DatePicker ? "date" : "time", Text = TextScreen.Picked(field),
				Buttons = (picker?.Items ?? Enumerable.Empty<string>()).Concat(picker != null ? new[] { "Annuler" } : new[] { "OK", "Annuler" }).ToList(),
				Answer = (button, text) =>
				{
					var problem = button == null || button == "Annuler" ? null : TextScreen.SetPicked(field, picker != null ? button : text);
					if (problem != null)
						Event("?? " + problem);
					field.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
				}
			});
		}

		/// <summary>
		/// A page leaves the screen: it and the pages it shows disappear (a page not shown does nothing).
		/// </summary>
		static void Leaving(Page page)
		{
			if (page == null)
				return;
			foreach (var p in Chain(page).Reverse().ToList())
				p.SendDisappearing();
		}

		/// <summary>
		/// As Android's platform: the page under a modal page pushed, and a modal page popped,
		/// disappear before the navigation goes on.
		/// </summary>
		internal void Watch(Application application)
		{
			application.ModalPushing += (s, e) => Leaving(RootPage);
			application.ModalPopping += (s, e) => { if (!e.Cancel) Leaving(e.Modal); };
		}

		/// <summary>
		/// Runs life-cycle work on the UI thread; an exception there stops the app as on Android.
		/// </summary>
		void Lifecycle(Action work)
		{
			try
			{
				Loop.Invoke(work);
			}
			catch (Exception e)
			{
				Event("!! the app has stopped: " + e);
				Close();
			}
		}

		/// <summary>
		/// The activity finishes once the current work is done: pause, stop, destroy; the phone is off.
		/// </summary>
		internal void Finish()
		{
			if (_finishing)
				return;
			_finishing = true;
			Loop.Post(_ =>
			{
				try
				{
					Activity.OnPause();
					Activity.OnStop();
					Activity.OnDestroy();
				}
				catch (Exception e)
				{
					Event("!! the app has stopped: " + e);
				}
				Close();
			}, null);
		}

		/// <summary>
		/// Ends the app at once (Android's Process.KillProcess): the phone is off.
		/// </summary>
		public void Close()
		{
			if (Closed)
				return;
			Closed = true;
			Hardware.Uninstall(this);
			MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
			MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
			MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
			MessagingCenter.Unsubscribe<Page, bool>(this, Page.BusySetSignalName);
			Loop.Stop();
		}

		/// <summary>
		/// Quits the app (as the quit command) and waits until it has closed.
		/// </summary>
		public void Dispose()
		{
			if (Closed)
				return;
			Loop.Post(_ => Activity.Finish(), null);
			var clock = Stopwatch.StartNew();
			while (!Closed && clock.Elapsed < MaxSettle)
				Thread.Sleep(10);
			Close();
		}
	}

	sealed class Overlay
	{
		public VisualElement View;
		public string Kind;
		public bool Modal;
		public bool Parented;
		public Action TouchedOutside;
	}

	sealed class PhoneDialog
	{
		public string Kind;
		public string Title;
		public string Message;
		public List<string> Buttons;
		// The name of the dialog's text field; null when it has none.
		public string Field;
		public string Text = "";
		public Action<string, string> Answer;
		// The view whose dialog it is (a picker's).
		public VisualElement Of;
	}

	/// <summary>
	/// Counts the HTTP requests in flight in this process (the app's and the browser's), from the events
	/// .NET's HTTP client raises.
	/// </summary>
	static class HttpTracker
	{
		static int _inFlight;

		public static int InFlight => Volatile.Read(ref _inFlight);

		static HttpTracker()
		{
			DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(listener =>
			{
				if (listener.Name == "HttpHandlerDiagnosticListener")
					listener.Subscribe(new Observer<KeyValuePair<string, object>>(e =>
					{
						if (e.Key == "System.Net.Http.Request")
							Interlocked.Increment(ref _inFlight);
						else if (e.Key == "System.Net.Http.Response")
							Interlocked.Decrement(ref _inFlight);
					}), name => name == "System.Net.Http.Request" || name == "System.Net.Http.Response");
			}));
		}

		public static void Start()
		{
		}

		sealed class Observer<T> : IObserver<T>
		{
			readonly Action<T> _next;

			public Observer(Action<T> next)
			{
				_next = next;
			}

			public void OnNext(T value) => _next(value);

			public void OnError(Exception error)
			{
			}

			public void OnCompleted()
			{
			}
		}
	}
}
