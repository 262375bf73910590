/*
 * Checks the shared utilities end to end: a parameterised text formatter, diacritic stripping,
 * change notifications and disposal from an observable list, and a list slice with a negative
 * count.
 */
using System.Collections.Specialized;
using NormeZo.Normalization;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Extensions.Collections;
using NormeZo.Utils.Formaters;
using Xunit;

namespace prinevio.Tests.Utils
{
	public class UtilsTests
	{
		[Fact]
		public void ConditionalBlockPicksTheBranchOfTheParameterThenFormats()
		{
			// As the absence-days labels: the plural form follows the count.
			const string text = "{0} {if1:jour|else:jours} restant{1:if1:|else:s}";
			// With both parameters 1, each conditional takes its if1 branch; with 3, each falls to
			// else.
			Assert.Equal("1 jour restant", ParameterizedStringFormater.Format(text, "1", "1"));
			Assert.Equal("3 jours restants", ParameterizedStringFormater.Format(text, "3", "3"));
		}

		[Fact]
		public void DiacriticsGoAndEverythingElseStays()
		{
			// Agency search and PDF file names compare and build text through this.
			Assert.Equal("Releve N°3 : Noel a l'Ile-de-France", "Relevé N°3 : Noël à l'Île-de-France".NormalizeWithoutDiacritics());
		}

		[Fact]
		public void ChangesThroughTheInterfaceAreReported()
		{
			IObservableList<string> list = new ObservableList<string>();
			var actions = new System.Collections.Generic.List<NotifyCollectionChangedAction>();
			list.CollectionChanged += (s, e) => actions.Add(e.Action);

			list.Add("a");
			// Replacing the whole content is reported as one Reset, not as a Remove and an Add for
			// each item.
			list.Replace(new[] { "b", "c" });
			list.Remove("b");

			Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Reset, NotifyCollectionChangedAction.Remove }, actions);
			Assert.Equal(new[] { "c" }, list);
		}

		[Fact]
		public void OnlyItemsThatLeaveTheListAreDisposed()
		{
			var kept = new Item();
			var absent = new Item();
			var list = new ObservableList<Item>(new[] { kept });
			var actions = new System.Collections.Generic.List<NotifyCollectionChangedAction>();
			list.CollectionChanged += (s, e) => actions.Add(e.Action);

			// Removing an item that is not in the list returns false and raises no event.
			Assert.False(list.Remove(absent));
			// Writing the same item back at its index still raises Replace, but that item stays
			// undisposed.
			list[0] = kept;

			Assert.Equal(new[] { NotifyCollectionChangedAction.Replace }, actions);
			Assert.False(absent.Disposed);
			Assert.False(kept.Disposed);
		}

		[Fact]
		public void ANegativeCountStopsTheSliceThatManyItemsBeforeTheEnd()
		{
			System.Collections.Generic.IList<string> pages = new[] { "a", "b", "c", "d", "e" };

			// Start 1, count -2: the slice ends two items before index 5, at index 3 exclusive,
			// giving b and c.
			Assert.Equal(new[] { "b", "c" }, pages.Slice(1, -2));
		}

		/// <summary>
		/// Records whether Dispose was called so tests can assert it.
		/// </summary>
		class Item : System.IDisposable
		{
			public bool Disposed { get; private set; }

			public void Dispose() => Disposed = true;
		}
	}
}
