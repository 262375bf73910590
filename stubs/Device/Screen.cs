// Stand-in for the phone's display and touch screen (what Forms' Android renderers draw and the user
// touches): the page on top is written as text - labels as lines, [buttons] and [tappable items],
// <fields: value>, numbered list rows, tabs, then the popups and overlays over it, the notifications,
// the open dialog and the one-time lines - and each input is sent to the element it names the way the
// renderer would send a touch or a keystroke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Input;
using NormeZo.LocalNotifications.Services;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace StandIn.Phone
{
	static class TextScreen
	{
		const int NotificationLayer = int.MaxValue;

		static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> ItemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
		static readonly ConditionalWeakTable<Map, Pin> OpenPins = new ConditionalWeakTable<Map, Pin>();

		enum Kind { Tap, Field, Row }

		sealed class Target
		{
			public Kind Kind;
			public string Text;
			public List<string> Names;
			public int Layer;
			public bool Disabled;
			public Action Act;
			// Types the text in a field; answers a problem or null.
			public Func<string, string> Set;
		}

		/// <summary>
		/// One drawing of the screen: its lines and what can be touched on it.
		/// </summary>
		sealed class Display
		{
			public readonly StandInPhone Phone;
			public List<string> Lines = new List<string>();
			public readonly List<Target> Targets = new List<Target>();
			public int Layer;
			public int Fields;
			public int Rows;
			// The view drawn takes no touch (InputTransparent): a touch on it goes to the view under it.
			public bool Transparent;
			// The text of the last label drawn: the caption of a field or switch after it.
			public string Caption;

			public Display(StandInPhone phone)
			{
				Phone = phone;
			}

			public void Line(string text) => Lines.Add(text);

			/// <summary>
			/// What the drawing inside writes, on one line.
			/// </summary>
			public string Capture(Action draw)
			{
				var lines = Lines;
				Lines = new List<string>();
				draw();
				var captured = string.Join(" | ", Lines.Where(l => l.Length > 0));
				Lines = lines;
				return captured;
			}

			public Target Add(Kind kind, string text, IEnumerable<string> names, Action act = null, Func<string, string> set = null, bool disabled = false)
			{
				var target = new Target
				{
					Kind = kind, Text = text, Layer = Layer, Act = act, Set = set, Disabled = disabled,
					Names = names.Prepend(text).Where(n => !string.IsNullOrWhiteSpace(n)).ToList()
				};
				if (!Transparent)
					Targets.Add(target);
				return target;
			}

			public void Tap(string text, Action act, bool disabled = false, params string[] names)
			{
				Add(Kind.Tap, text, names, act, disabled: disabled);
				Line(Transparent ? text : "[" + text + "]" + (disabled ? " (disabled)" : ""));
			}
		}

		public static string Render(StandInPhone phone)
		{
			var display = Draw(phone);
			foreach (var line in phone.TakeEvents())
				display.Line(line);
			return string.Concat(display.Lines.Select(l => l + "\n"));
		}

		static Display Draw(StandInPhone phone)
		{
			var display = new Display(phone);
			var root = phone.RootPage;
			if (root == null)
				display.Line("(no page)");
			else
			{
				var chain = StandInPhone.Chain(root).ToList();
				var title = chain.Select(p => p.Title).LastOrDefault(t => !string.IsNullOrEmpty(t));
				display.Line("=== " + string.Join(" > ", chain.Select(p => p.GetType().Name)) + (title != null ? " \"" + title + "\"" : ""));
				DrawPage(display, root);
			}
			foreach (var overlay in phone.Overlays)
			{
				display.Layer++;
				display.Line("--- " + overlay.Kind + (overlay.View is Page page ? " " + page.GetType().Name : ""));
				if (overlay.View is Page shown)
					DrawPage(display, shown);
				else
					DrawView(display, overlay.View);
			}
			if (phone.IsBusy)
				display.Line("(busy)");
			display.Layer = NotificationLayer;
			foreach (var notification in NativeLocalNotifications.Displayed)
			{
				var id = notification.Id;
				display.Tap("notification: " + notification.Title + (string.IsNullOrEmpty(notification.Body) ? "" : " - " + notification.Body),
					() => phone.Activity.OnNewIntent(new Intent { NotificationId = id }), false, notification.Title, "notification");
			}
			var dialog = phone.Dialog;
			if (dialog != null)
			{
				display.Line("--- " + dialog.Kind + (string.IsNullOrEmpty(dialog.Title) ? "" : " \"" + dialog.Title + "\""));
				if (!string.IsNullOrEmpty(dialog.Message))
					display.Lines.AddRange(Split(dialog.Message));
				if (dialog.Field != null)
					display.Line("<" + dialog.Field + ": " + dialog.Text + ">");
				display.Line(string.Join(" ", dialog.Buttons.Select(b => "[" + b + "]")));
			}
			return display;
		}

		static void DrawPage(Display display, Page page)
		{
			switch (page)
			{
				case NavigationPage navigation:
					var top = navigation.CurrentPage;
					if (top == null)
						return;
					if (NavigationPage.GetHasNavigationBar(top))
					{
						if (navigation.Navigation.NavigationStack.Count > 1 && NavigationPage.GetHasBackButton(top))
							display.Tap("<- back", () => navigation.PopAsync(), false, "back arrow");
						if (!string.IsNullOrEmpty(top.Title))
							display.Line("# " + top.Title);
						DrawToolbar(display, top);
					}
					DrawPage(display, top);
					return;
				case TabbedPage tabbed:
					DrawTabs(display, "tabs", tabbed.Children, tabbed.CurrentPage, p => tabbed.CurrentPage = p);
					if (tabbed.CurrentPage != null)
						DrawPage(display, tabbed.CurrentPage);
					return;
				case CarouselPage carousel:
					// A tab page with a header view (the company's PeTabPage) has its tab bar there.
					var (header, footer) = Bars(carousel);
					if (header == null)
						DrawTabs(display, "pages", carousel.Children.Cast<Page>().ToList(), carousel.CurrentPage, p => carousel.CurrentPage = (ContentPage)p);
					DrawView(display, header);
					if (carousel.CurrentPage != null)
						DrawPage(display, carousel.CurrentPage);
					DrawView(display, footer);
					return;
				case IPageContainer<Page> container:
					if (container.CurrentPage != null)
						DrawPage(display, container.CurrentPage);
					return;
				case FlyoutPage flyout:
					display.Tap("menu", () => flyout.IsPresented = !flyout.IsPresented);
					if (flyout.IsPresented && flyout.Flyout != null)
						DrawPage(display, flyout.Flyout);
					if (flyout.Detail != null)
						DrawPage(display, flyout.Detail);
					return;
			}
			foreach (var child in ((IElementController)page).LogicalChildren.ToList())
				DrawView(display, child);
		}

		/// <summary>
		/// The header and footer views a page shows around its pages (HeaderView, FooterView).
		/// </summary>
		internal static (View Header, View Footer) Bars(Page page) =>
			(page.GetType().GetProperty("HeaderView")?.GetValue(page) as View, page.GetType().GetProperty("FooterView")?.GetValue(page) as View);

		static void DrawToolbar(Display display, Page page)
		{
			foreach (var item in page.ToolbarItems)
			{
				var controller = (IMenuItemController)item;
				display.Tap(item.Text ?? NameOf(item), () => controller.Activate(), !controller.IsEnabled, item.AutomationId);
			}
		}

		static void DrawTabs(Display display, string kind, IList<Page> pages, Page current, Action<Page> select)
		{
			var tabs = new List<string>();
			for (var i = 0; i < pages.Count; i++)
			{
				var page = pages[i];
				var name = string.IsNullOrEmpty(page.Title) ? (i + 1).ToString() : page.Title;
				display.Add(Kind.Tap, name, new[] { (i + 1).ToString() }, () => select(page));
				tabs.Add(page == current ? "[*" + name + "*]" : "[" + name + "]");
			}
			display.Line(kind + ": " + string.Join(" ", tabs));
		}

		static bool Hidden(Element element) => element is VisualElement visual && (!visual.IsVisible || visual.Opacity <= 0);

		static List<TapGestureRecognizer> TapsOf(Element element) =>
			(element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() ?? new List<TapGestureRecognizer>();

		static void DrawView(Display display, Element element)
		{
			var outer = display.Transparent;
			display.Transparent = Untouchable(element);
			try
			{
				DrawElement(display, element);
			}
			finally
			{
				display.Transparent = outer;
			}
		}

		/// <summary>
		/// As Android's touch dispatch: a view marked InputTransparent takes no touch, nor do the views
		/// inside it unless it is a layout that does not cascade it.
		/// </summary>
		static bool Untouchable(Element element)
		{
			if (element is VisualElement visual && visual.InputTransparent)
				return true;
			for (var parent = element?.Parent; parent != null && !(parent is Page); parent = parent.Parent)
			{
				if (parent is VisualElement outer && outer.InputTransparent && !(outer is Layout layout && !layout.CascadeInputTransparent))
					return true;
			}
			return false;
		}

		static void DrawElement(Display display, Element element)
		{
			if (element == null || Hidden(element))
				return;
			var taps = TapsOf(element);
			var view = element as View;
			switch (element)
			{
				case Label label:
					DrawLabel(display, label, taps);
					return;
				case Button button:
					display.Tap(string.IsNullOrEmpty(button.Text) ? NameOf(button) : button.Text, () => Press(button), !button.IsEnabled, NamesOf(button));
					return;
				case ImageButton imageButton:
					display.Tap("image: " + NameOf(imageButton), () => Press(imageButton), !imageButton.IsEnabled, NamesOf(imageButton));
					return;
				case Image image:
					if (taps.Count > 0)
						display.Tap("image: " + NameOf(image), () => Tapped(image, taps), !image.IsEnabled, NamesOf(image));
					return;
				case Entry entry:
					DrawField(display, entry, entry.Placeholder, entry.IsPassword && !string.IsNullOrEmpty(entry.Text) ? "***" : entry.Text, text => TypeIn(entry, Entry.TextProperty, text));
					return;
				case Editor editor:
					DrawField(display, editor, editor.Placeholder, editor.Text, text => TypeIn(editor, Editor.TextProperty, text));
					return;
				case SearchBar search:
					DrawField(display, search, search.Placeholder, search.Text, text => TypeIn(search, SearchBar.TextProperty, text));
					return;
				case Picker picker:
					DrawField(display, picker, picker.Title, Picked(picker), text => SetPicked(picker, text));
					if (picker.Items.Count > 0)
						display.Line("  choices: " + string.Join(" / ", picker.Items));
					return;
				case DatePicker _:
				case TimePicker _:
					DrawField(display, (VisualElement)element, null, Picked(element), text => SetPicked(element, text));
					return;
				case Switch toggle:
					// As the company's switch renderer: the switch toggles, then runs its command if it has one.
					display.Tap("switch: " + (toggle.IsToggled ? "on" : "off"), () =>
					{
						toggle.SetValueFromRenderer(Switch.IsToggledProperty, !toggle.IsToggled);
						Touch(toggle)?.Invoke();
					}, !toggle.IsEnabled,
						display.Caption, NameOf(toggle), "switch");
					return;
				case CheckBox check:
					display.Tap("checkbox: " + (check.IsChecked ? "checked" : "unchecked"), () => check.SetValueFromRenderer(CheckBox.IsCheckedProperty, !check.IsChecked), !check.IsEnabled,
						display.Caption, NameOf(check), "checkbox");
					return;
				case ListView list:
					DrawList(display, list);
					return;
				case ItemsView items:
					DrawItems(display, items);
					return;
				case WebView web:
					display.Phone.Browser.Draw(web, display.Line, (text, act) => display.Tap(text, act));
					return;
				case Map map:
					DrawMap(display, map);
					return;
				case ActivityIndicator indicator:
					if (indicator.IsRunning)
						display.Line("(loading)");
					return;
				case BoxView _:
				case ProgressBar _:
				case Slider _:
				case Stepper _:
					return;
			}
			if (DrawNativeList(display, element))
				return;
			DrawPager(display, element);
			var touch = taps.Count > 0 ? () => Tapped(view, taps) : Touch(element);
			if (touch != null)
			{
				// A control showing no text (icons only) is the name a screen reader says for it; also
				// named after the caption before it ("Avez-vous travaillé ? Non"), as a person tells
				// the answers of several questions apart.
				if (AccessibleName(element) is string name && !HasText(element))
				{
					display.Tap(name + State(element), touch, !view.IsEnabled, NamesOf(view).Append(display.Caption + " " + name).ToArray());
					return;
				}
				var text = display.Capture(() => DrawChildren(display, element));
				display.Tap((text.Length > 0 ? text : NameOf(view)) + State(element), touch, !view.IsEnabled, NamesOf(view));
				return;
			}
			DrawChildren(display, element);
		}

		/// <summary>
		/// The state a toggle's icon shows, drawn as a switch's is: a toggle button's Selected, a check
		/// button's IsChecked.
		/// </summary>
		static string State(Element element) =>
			(Property(element, "Selected") ?? Property(element, "IsChecked")) is bool on ? (on ? ": on" : ": off") : "";

		/// <summary>
		/// A view's property as a renderer reads it: the renderer reads the properties of the view class it
		/// renders, so a property a subclass hides (new) is read as that class declares it.
		/// </summary>
		static object Property(Element element, string name)
		{
			PropertyInfo property = null;
			for (var t = element.GetType(); t != null; t = t.BaseType)
				property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) ?? property;
			return property?.GetValue(element);
		}

		/// <summary>
		/// What a custom view's renderer does on a tap: a touchable view (TouchUpCommand) runs its touch
		/// down, up and end commands while touch is enabled; another view with a Command runs it.
		/// </summary>
		static Action Touch(Element element)
		{
			object Get(string name) => Property(element, name);
			void Run(string command)
			{
				if (Get(command) is ICommand c && c.CanExecute(Get(command + "Parameter")))
					c.Execute(Get(command + "Parameter"));
			}
			if (Get("TouchUpCommand") is ICommand)
			{
				if (Get("IsTouchEnabled") is false)
					return null;
				return () =>
				{
					Run("TouchDownCommand");
					Run("TouchUpCommand");
					Run("TouchEndCommand");
				};
			}
			if (Get("Command") is ICommand)
				return () => Run("Command");
			return null;
		}

		static void DrawChildren(Display display, Element element)
		{
			foreach (var child in ((IElementController)element).LogicalChildren.ToList())
				DrawView(display, child);
		}

		static void DrawLabel(Display display, Label label, List<TapGestureRecognizer> taps)
		{
			string text;
			if (label.FormattedText != null)
			{
				var parts = new StringBuilder();
				foreach (var span in label.FormattedText.Spans)
				{
					var spanTaps = span.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
					if (spanTaps.Count > 0 && !string.IsNullOrWhiteSpace(span.Text))
					{
						display.Add(Kind.Tap, span.Text.Trim(), new string[0], () => Tapped(label, spanTaps));
						parts.Append("[" + span.Text + "]");
					}
					else
						parts.Append(span.Text);
				}
				text = parts.ToString();
			}
			else
				text = label.TextType == TextType.Html ? Browser.Text(label.Text) : label.Text;
			var lines = Split(text);
			if (lines.Count == 0)
				return;
			if (taps.Count > 0)
			{
				display.Tap(string.Join(" ", lines), () => Tapped(label, taps), !label.IsEnabled, NamesOf(label));
				return;
			}
			display.Lines.AddRange(lines);
			display.Caption = string.Join(" ", lines);
		}

		static List<string> Split(string text) =>
			(text ?? "").Replace("\r", "").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();

		/// <summary>
		/// A field: its names are its placeholder, the label before it, its automation id and its
		/// number on the screen; typing focuses it, sets its text and leaves it.
		/// </summary>
		static void DrawField(Display display, VisualElement field, string placeholder, string value, Func<string, string> set)
		{
			display.Fields++;
			var names = new[] { placeholder, display.Caption, NameOf(field), "#" + display.Fields };
			var name = names.First(n => !string.IsNullOrWhiteSpace(n));
			var disabled = !field.IsEnabled || (field is InputView input && input.IsReadOnly);
			display.Add(Kind.Field, name, names, set: set, disabled: disabled);
			display.Line("<" + name + ": " + value + ">" + (disabled ? " (disabled)" : ""));
		}

		/// <summary>
		/// As the keyboard does: the field gets the focus, takes the text and loses the focus; a text
		/// ending in \n presses the keyboard's action key too.
		/// </summary>
		static string TypeIn(InputView field, BindableProperty property, string text)
		{
			var enter = text.EndsWith("\\n");
			if (enter)
				text = text.Substring(0, text.Length - 2);
			return Focused(field, () =>
			{
				field.SetValueFromRenderer(property, text);
				if (!enter)
					return;
				if (field is Entry entry)
					((IEntryController)entry).SendCompleted();
				else if (field is Editor editor)
					((IEditorController)editor).SendCompleted();
				else if (field is SearchBar search)
					((ISearchBarController)search).OnSearchButtonPressed();
			});
		}

		static string Focused(VisualElement field, Action work)
		{
			field.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
			work();
			field.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
			return null;
		}

		/// <summary>
		/// The value a picker shows.
		/// </summary>
		internal static string Picked(Element field)
		{
			switch (field)
			{
				case Picker picker:
					return picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "";
				case DatePicker date:
					return date.Date.ToString(string.IsNullOrEmpty(date.Format) ? "d" : date.Format);
				case TimePicker time:
					return DateTime.Today.Add(time.Time).ToString(string.IsNullOrEmpty(time.Format) ? "t" : time.Format);
				default:
					return null;
			}
		}

		/// <summary>
		/// A picker takes the value a text names, as its dialog sets it; answers a problem or null.
		/// </summary>
		internal static string SetPicked(Element field, string text)
		{
			switch (field)
			{
				case Picker picker:
					return Choose(picker, text);
				case DatePicker date:
					if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var day)
						&& !DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
						return "not a date: " + text;
					return Focused(date, () => date.SetValueFromRenderer(DatePicker.DateProperty, day.Date));
				case TimePicker time:
					if (!TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out var value))
						return "not a time: " + text;
					return Focused(time, () => time.SetValueFromRenderer(TimePicker.TimeProperty, value));
				default:
					return null;
			}
		}

		static string Choose(Picker picker, string text)
		{
			var index = Match(picker.Items.Select((item, i) => (item, i)), text, c => new[] { c.item }).Select(c => c.i).DefaultIfEmpty(-1).First();
			if (index < 0)
				return "no choice \"" + text + "\" (choices: " + string.Join(" / ", picker.Items) + ")";
			return Focused(picker, () => picker.SetValueFromRenderer(Picker.SelectedIndexProperty, index));
		}

		static void Press(IButtonController button)
		{
			button.SendPressed();
			button.SendReleased();
			button.SendClicked();
		}

		static void Tapped(View view, List<TapGestureRecognizer> taps)
		{
			foreach (var tap in taps)
				tap.SendTapped(view);
		}

		/// <summary>
		/// A numbered row: "*" marks the selected one.
		/// </summary>
		static void DrawRow(Display display, string text, bool selected, Action pick, bool disabled = false)
		{
			display.Rows++;
			var number = display.Rows.ToString();
			display.Add(Kind.Row, text, new[] { number }, pick, disabled: disabled);
			display.Line((selected ? "* " : "- ") + number + ": " + text + (disabled ? " (disabled)" : ""));
		}

		static void DrawHeader(Display display, object header)
		{
			if (header is View view)
				DrawView(display, view);
			else if (header is string text)
				display.Lines.AddRange(Split(text));
		}

		static void DrawList(Display display, ListView list)
		{
			// The header and footer as the list makes them: from their templates, a text as a label.
			DrawView(display, ((IListViewController)list).HeaderElement);
			var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
			if (list.IsGroupingEnabled)
			{
				for (var g = 0; g < items.Count; g++)
				{
					var group = items.GetGroup(g);
					if (group.HeaderContent != null)
						display.Line("# " + CellText(display, group.HeaderContent));
					for (var i = 0; i < group.Count; i++)
					{
						var (groupIndex, index, cell) = (g, i, group[i]);
						DrawRow(display, CellText(display, cell), list.SelectedItem != null && list.SelectedItem == cell.BindingContext,
							RowTouch(cell) ?? (() => list.NotifyRowTapped(groupIndex, index, cell)), !cell.IsEnabled);
					}
				}
			}
			else
			{
				for (var i = 0; i < items.Count; i++)
				{
					var (index, cell) = (i, items[i]);
					DrawRow(display, CellText(display, cell), list.SelectedItem != null && list.SelectedItem == cell.BindingContext,
						RowTouch(cell) ?? (() => list.NotifyRowTapped(index, cell)), !cell.IsEnabled);
				}
			}
			DrawView(display, ((IListViewController)list).FooterElement);
		}

		static string CellText(Display display, Cell cell)
		{
			switch (cell)
			{
				case TextCell text:
					return string.Join(" | ", new[] { text.Text, text.Detail }.Where(t => !string.IsNullOrEmpty(t)));
				case SwitchCell toggle:
					return toggle.Text + " (" + (toggle.On ? "on" : "off") + ")";
				case EntryCell entry:
					return entry.Label + ": " + entry.Text;
				case ViewCell viewCell:
					return RowViewText(display, viewCell.View);
				default:
					return "";
			}
		}

		/// <summary>
		/// A row's view that handles its own touch (a platform cell view's click) is the row: its
		/// texts, without a tappable item of its own.
		/// </summary>
		static string RowViewText(Display display, View view) =>
			display.Capture(() =>
			{
				if (TapsOf(view).Count > 0 && !(view is Label))
					DrawChildren(display, view);
				else
					DrawView(display, view);
			});

		/// <summary>
		/// A touch on a row goes to the view filling it (the row's view, or the one view inside it, and
		/// so on down) when that view handles touches and is not see-through; else to the list.
		/// </summary>
		static Action RowTouch(Cell cell)
		{
			Element view = (cell as ViewCell)?.View;
			while (view != null && !Hidden(view) && !Untouchable(view))
			{
				var filler = view;
				var taps = TapsOf(filler);
				if (taps.Count > 0)
					return () => Tapped((View)filler, taps);
				if (filler is IButtonController button)
					return () => Press(button);
				var touch = Touch(filler);
				if (touch != null)
					return touch;
				var inside = ((IElementController)filler).LogicalChildren.Where(c => !Hidden(c)).ToList();
				view = inside.Count == 1 ? inside[0] : null;
			}
			return null;
		}

		/// <summary>
		/// A collection or carousel view: the items' views made from its templates, as its renderer
		/// makes them; a carousel shows its current item only.
		/// </summary>
		static void DrawItems(Display display, ItemsView items)
		{
			var structured = items as StructuredItemsView;
			DrawHeader(display, structured?.Header);
			var source = items.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
			if (source.Count == 0)
			{
				if (items.EmptyView is View || items.EmptyView is string)
					DrawHeader(display, items.EmptyView);
				else if (items.EmptyViewTemplate != null)
					DrawView(display, ItemView(items, items.EmptyViewTemplate, items.EmptyView));
			}
			else if (items is CarouselView carousel)
			{
				var position = Math.Max(0, Math.Min(carousel.Position, source.Count - 1));
				var pages = source.Select((item, i) => i == position ? "[*" + (i + 1) + "*]" : "[" + (i + 1) + "]");
				for (var i = 0; i < source.Count; i++)
				{
					var index = i;
					display.Add(Kind.Tap, (i + 1).ToString(), new string[0], () =>
					{
						carousel.SetValueFromRenderer(CarouselView.PositionProperty, index);
						carousel.SetValueFromRenderer(CarouselView.CurrentItemProperty, source[index]);
					});
				}
				display.Line("pages: " + string.Join(" ", pages));
				DrawView(display, ItemView(items, items.ItemTemplate, source[position]));
			}
			else if (items is GroupableItemsView groupable && groupable.IsGrouped)
			{
				foreach (var group in source)
				{
					if (groupable.GroupHeaderTemplate != null)
						display.Line("# " + display.Capture(() => DrawView(display, ItemView(items, groupable.GroupHeaderTemplate, group))));
					foreach (var item in (group as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>())
						DrawItem(display, items, item);
				}
			}
			else
			{
				foreach (var item in source)
					DrawItem(display, items, item);
			}
			DrawHeader(display, structured?.Footer);
		}

		static void DrawItem(Display display, ItemsView items, object item)
		{
			var view = ItemView(items, items.ItemTemplate, item);
			var text = view != null ? display.Capture(() => DrawView(display, view)) : item?.ToString() ?? "";
			var selectable = items as SelectableItemsView;
			var selected = selectable != null && (Equals(selectable.SelectedItem, item) || (selectable.SelectedItems?.Contains(item) ?? false));
			DrawRow(display, text, selected, () =>
			{
				if (selectable?.SelectionMode == SelectionMode.Single)
					selectable.SetValueFromRenderer(SelectableItemsView.SelectedItemProperty, item);
				else if (selectable?.SelectionMode == SelectionMode.Multiple)
				{
					if (!selectable.SelectedItems.Remove(item))
						selectable.SelectedItems.Add(item);
				}
				else if (view != null)
					TapFirst(view);
			});
		}

		/// <summary>
		/// Picking a row of a list without selection taps the first tappable thing in it.
		/// </summary>
		static bool TapFirst(Element element)
		{
			if (Hidden(element))
				return false;
			if (element is IButtonController button && element is VisualElement visual)
			{
				if (!visual.IsEnabled)
					return false;
				Press(button);
				return true;
			}
			var taps = TapsOf(element);
			var touch = taps.Count > 0 ? () => Tapped((View)element, taps) : Touch(element);
			if (touch != null)
			{
				touch();
				return true;
			}
			return ((IElementController)element).LogicalChildren.ToList().Any(TapFirst);
		}

		static View ItemView(ItemsView items, DataTemplate template, object item)
		{
			if (template is DataTemplateSelector selector)
				template = selector.SelectTemplate(item, items);
			if (template == null)
				return null;
			var views = ItemViews.GetOrCreateValue(items);
			if (item != null && views.TryGetValue(item, out var made))
				return made;
			var content = template.CreateContent();
			var view = content as View ?? (content as ViewCell)?.View;
			if (view == null)
				return null;
			view.BindingContext = item;
			items.AddLogicalChild(view);
			if (item != null)
				views[item] = view;
			return view;
		}

		/// <summary>
		/// The company's native lists (ZaltevanListView, ZaltevanNativeListView), whose rows Android
		/// cell views draw: sections as "#" lines, each row from the cell view the list's cell views
		/// make here (a Forms view or a text) or else from the item's texts; picking a row does what
		/// the cell's click does.
		/// </summary>
		static bool DrawNativeList(Display display, Element list)
		{
			var type = list.GetType();
			var dataProperty = type.GetProperty("Data");
			var cellsProperty = type.GetProperty("CellViews");
			if (dataProperty == null || cellsProperty == null || !type.Name.Contains("ListView"))
				return false;
			DrawHeader(display, type.GetProperty("HeaderView")?.GetValue(list));
			var data = dataProperty.GetValue(list);
			var cells = cellsProperty.GetValue(list);
			if (data != null)
			{
				var dataType = data.GetType();
				var sections = Call(data, "Sections") as IList;
				var hiddenFirst = dataType.GetProperty("HiddenFirstSection")?.GetValue(data) as bool? ?? false;
				for (var s = 0; s < (sections?.Count ?? 1); s++)
				{
					if (sections != null && !(s == 0 && hiddenFirst))
						display.Line("# " + sections[s]?.GetType().GetProperty("Title")?.GetValue(sections[s]));
					foreach (var item in (Call(data, "ItemsInSection", s) as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>())
						DrawRow(display, NativeRowText(display, cells, item), false, () => SelectNative(list, cells, item));
				}
			}
			DrawHeader(display, type.GetProperty("FooterView")?.GetValue(list));
			return true;
		}

		static string NativeRowText(Display display, object cells, object item)
		{
			object cell = null;
			try { cell = Call(cells, "GetCellView", item, null); }
			catch (Exception) { }
			if (cell is View view)
				return RowViewText(display, view);
			if (cell is string text)
				return text;
			return string.Join(" | ", item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.Name != "Id" && p.GetIndexParameters().Length == 0 && (p.PropertyType == typeof(string) || p.PropertyType == typeof(DateTime)))
				.Select(p => p.GetValue(item) is DateTime date ? date.ToString("d") : p.GetValue(item) as string)
				.Where(t => !string.IsNullOrEmpty(t)));
		}

		static void SelectNative(Element list, object cells, object item)
		{
			object cell = null;
			try { cell = Call(cells, "GetCellView", item, null); }
			catch (Exception) { }
			if (cell is View view && TapsOf(view).Count > 0)
			{
				Tapped(view, TapsOf(view));
				return;
			}
			Delegate selected = null;
			try { selected = cells?.GetType().GetProperty("Selected")?.GetValue(cells) as Delegate; }
			catch (Exception) { }
			if (selected != null)
				selected.DynamicInvoke(item);
			else
				(list.GetType().GetProperty("Selected")?.GetValue(list) as ICommand)?.Execute(item);
		}

		static object Call(object target, string method, params object[] arguments)
		{
			try
			{
				return target?.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == arguments.Length)?.Invoke(target, arguments);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>
		/// A view that pages through its items with a swipe (the company's carousel): its pages as
		/// tabs; tapping one selects that item.
		/// </summary>
		static void DrawPager(Display display, Element pager)
		{
			var type = pager.GetType();
			if (!(type.GetProperty("ItemsSource")?.GetValue(pager) is IList items) || items.Count < 2 || type.GetProperty("SelectedItem") is not PropertyInfo selected)
				return;
			var current = selected.GetValue(pager) ?? items[0];
			var pages = new List<string>();
			for (var i = 0; i < items.Count; i++)
			{
				var item = items[i];
				display.Add(Kind.Tap, (i + 1).ToString(), new string[0], () => selected.SetValue(pager, item));
				pages.Add(Equals(item, current) ? "[*" + (i + 1) + "*]" : "[" + (i + 1) + "]");
			}
			display.Line("pages: " + string.Join(" ", pages));
		}

		/// <summary>
		/// A map: its pins; tapping a pin opens its info window (unless the app hides it), tapping the
		/// info window clicks it.
		/// </summary>
		static void DrawMap(Display display, Map map)
		{
			display.Line("map" + (map.VisibleRegion != null ? " at " + map.VisibleRegion.Center.Latitude.ToString("0.####", CultureInfo.InvariantCulture) + ", " + map.VisibleRegion.Center.Longitude.ToString("0.####", CultureInfo.InvariantCulture) : ""));
			OpenPins.TryGetValue(map, out var open);
			foreach (var pin in map.Pins.ToList())
			{
				display.Tap("pin: " + pin.Label, () =>
				{
					OpenPins.Remove(map);
					if (pin.TapMarker())
						OpenPins.Add(map, pin);
				}, false, pin.Label, pin.Address);
				if (pin == open)
					display.Tap("info: " + pin.Label + (string.IsNullOrEmpty(pin.Address) ? "" : " - " + pin.Address), pin.TapInfoWindow);
			}
		}

		/// <summary>
		/// The name Android gives a view for accessibility: AutomationProperties.Name, else the
		/// control's own accessibility name (an AccessibilityName property).
		/// </summary>
		static string AccessibleName(Element element)
		{
			var name = AutomationProperties.GetName(element);
			if (string.IsNullOrWhiteSpace(name))
				name = element.GetType().GetProperty("AccessibilityName")?.GetValue(element) as string;
			return string.IsNullOrWhiteSpace(name) ? null : name;
		}

		static bool HasText(Element element) =>
			!Hidden(element) && (element is InputView || !string.IsNullOrWhiteSpace((element as Label)?.Text ?? (element as Label)?.FormattedText?.ToString() ?? (element as Button)?.Text)
				|| ((IElementController)element).LogicalChildren.Any(HasText));

		/// <summary>
		/// A view's names: its accessibility name, automation id, x:Name, image file; else its type.
		/// </summary>
		static string[] NamesOf(Element element)
		{
			var source = (element as Image)?.Source ?? (element as ImageButton)?.Source ?? (element as Button)?.ImageSource;
			var names = new[] { AccessibleName(element), element.AutomationId, element.StyleId, (source as FileImageSource)?.File is string file ? System.IO.Path.GetFileNameWithoutExtension(file) : null }
				.Where(n => !string.IsNullOrWhiteSpace(n)).ToArray();
			return names.Length > 0 ? names : new[] { element.GetType().Name };
		}

		static string NameOf(Element element) => element == null ? null : NamesOf(element)[0];

		// Input ------------------------------------------------------------------------------------

		static string Normal(string text) => string.Join(" ", (text ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries));

		static readonly CompareInfo Compare = CultureInfo.InvariantCulture.CompareInfo;
		const CompareOptions Loose = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;

		/// <summary>
		/// The candidates a text names: those with a name equal to it (case and accents aside), else
		/// those with a name starting with it, else those with a name containing it.
		/// </summary>
		static IEnumerable<T> Match<T>(IEnumerable<T> candidates, string text, Func<T, IEnumerable<string>> names)
		{
			text = Normal(text);
			var list = candidates.ToList();
			var exact = list.Where(c => names(c).Any(n => Compare.Compare(Normal(n), text, Loose) == 0)).ToList();
			if (exact.Count > 0)
				return exact;
			var prefix = list.Where(c => names(c).Any(n => Compare.IsPrefix(Normal(n), text, Loose))).ToList();
			if (prefix.Count > 0)
				return prefix;
			return list.Where(c => names(c).Any(n => Compare.IndexOf(Normal(n), text, Loose) >= 0));
		}

		/// <summary>
		/// What the user can touch: the topmost layers first; a popup, a modal overlay or an open
		/// dialog hides what is under it (notifications stay reachable).
		/// </summary>
		static IEnumerable<Target> Reachable(StandInPhone phone, Display display, Kind kind)
		{
			var floor = 0;
			for (var i = 0; i < phone.Overlays.Count; i++)
			{
				if (phone.Overlays[i].Modal || phone.Overlays[i].View is Page)
					floor = i + 1;
			}
			return display.Targets.Where(t => t.Kind == kind && t.Layer >= floor).OrderByDescending(t => t.Layer);
		}

		static Target Find(StandInPhone phone, Kind kind, string text, out string problem)
		{
			problem = null;
			if (phone.Dialog != null)
			{
				problem = "a dialog is open: answer <button>, or back";
				return null;
			}
			if (string.IsNullOrWhiteSpace(text))
			{
				problem = "say what";
				return null;
			}
			var display = Draw(phone);
			var target = Match(Reachable(phone, display, kind), text, t => t.Names).FirstOrDefault();
			var covered = target == null ? Match(display.Targets.Where(t => t.Kind == kind), text, t => t.Names).FirstOrDefault() : null;
			if (covered != null)
			{
				// The touch lands on what covers it: outside the popup or overlay on top.
				phone.TouchAt(covered.Layer);
				problem = "\"" + covered.Text + "\" is under a popup or overlay (the touch landed outside it)";
			}
			else if (target == null)
				problem = "no \"" + text + "\" on the screen";
			else if (target.Disabled)
			{
				problem = "\"" + target.Text + "\" is disabled";
				return null;
			}
			else if (target.Layer != NotificationLayer)
				phone.TouchAt(target.Layer);
			return target;
		}

		public static string Tap(StandInPhone phone, string text)
		{
			var target = Find(phone, Kind.Tap, text, out var problem);
			target?.Act();
			return problem;
		}

		public static string Pick(StandInPhone phone, string row)
		{
			var target = Find(phone, Kind.Row, row, out var problem);
			target?.Act();
			return problem;
		}

		/// <summary>
		/// "type FIELD TEXT": the field is the longest field name the input starts with; in an open
		/// dialog, the text goes to its field (its name may be left out).
		/// </summary>
		public static string Type(StandInPhone phone, string input)
		{
			var dialog = phone.Dialog;
			if (dialog != null)
			{
				if (dialog.Field == null)
					return "the dialog has no field";
				dialog.Text = Compare.IsPrefix(input, dialog.Field + " ", Loose) ? input.Substring(dialog.Field.Length + 1) : input;
				return null;
			}
			var fields = Reachable(phone, Draw(phone), Kind.Field).ToList();
			var found = fields.SelectMany(f => f.Names.Select(n => (Field: f, Name: Normal(n))))
				.Where(c => Compare.IsPrefix(input, c.Name + " ", Loose) || Compare.Compare(Normal(input), c.Name, Loose) == 0)
				.OrderByDescending(c => c.Name.Length).FirstOrDefault();
			if (found.Field == null)
				return "no field named at the start of \"" + input + "\" (fields: " + string.Join(", ", fields.Select(f => f.Text)) + ")";
			if (found.Field.Disabled)
				return "\"" + found.Field.Text + "\" is disabled";
			phone.TouchAt(found.Field.Layer);
			var text = input.Length > found.Name.Length ? input.Substring(found.Name.Length + 1) : "";
			return found.Field.Set(text);
		}

		public static string Answer(StandInPhone phone, string button)
		{
			var dialog = phone.Dialog;
			if (dialog == null)
				return "no dialog is open";
			var pressed = Match(dialog.Buttons, button, b => new[] { b }).FirstOrDefault();
			if (pressed == null)
				return "no button \"" + button + "\" (buttons: " + string.Join(", ", dialog.Buttons) + ")";
			phone.AnswerDialog(dialog, pressed);
			return null;
		}
	}
}
