/*
 * Observable collection that carries a grouping key; the constructor fills the inner list
 * directly, so initial items raise no change notifications.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NormeZo.Utils.Linq
{
	public class Grouping<K, T> : ObservableCollection<T>, IGrouping<K, T>
	{
		public K Key { get; private set; }

		public new List<T> Items => (List<T>)base.Items;

		public Grouping(K key, IEnumerable<T> items)
		{
			Key = key;

			foreach (var item in items)
			{
				Items.Add(item);
			}
		}
	}
}
