/*
 * Builds one child view per item of ItemsSource from ItemsTemplate, or from the template a
 * DataTemplateSelector picks for that item, and puts the views into a target list. That list is
 * the bound ChildrenProperty, or else the Children of ItemsLayout, which is also shown as Content.
 * Setting ItemsSource or ItemsLayout rebuilds every child. When the source raises
 * CollectionChanged, Add and Remove are applied by index and any other action rebuilds.
 * ItemsTemplate has to be set before any child is created, since CreateChild uses it directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// In XAML, the element nested inside this view is assigned to ItemsLayout instead of Content.
    /// </summary>
    [ContentProperty("ItemsLayout")]
    public class ZaltevanTemplatedItemsLayout : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource",
            typeof(IEnumerable),
            typeof(ZaltevanTemplatedItemsLayout),
            null,
            BindingMode.OneWay,
            null,
            (bindable, oldValue, newValue) => ((ZaltevanTemplatedItemsLayout)bindable).HandleItemsSourceChanged(oldValue, newValue));
        public static readonly BindableProperty ItemsTemplateProperty = BindableProperty.Create("ItemsTemplate",
            typeof(DataTemplate),
            typeof(ZaltevanTemplatedItemsLayout),
            null,
            BindingMode.OneWay);
        /// <summary>
        /// Assigning a layout swaps it in as Content and refills it at once from the current
        /// ItemsSource.
        /// </summary>
        public static readonly BindableProperty ItemsLayoutProperty = BindableProperty.Create("ItemsLayout",
            typeof(Layout<View>),
            typeof(ZaltevanTemplatedItemsLayout),
            null,
            BindingMode.OneWay,
            null,
            (bindable, oldValue, newValue) =>
            {
                ((ZaltevanTemplatedItemsLayout)bindable).Content = (View)(Layout<View>)newValue;
                ((ZaltevanTemplatedItemsLayout)bindable).InitializeChildren();
            });
        /// <summary>
        /// When set, this list takes precedence over ItemsLayout.Children as the place where
        /// generated views go.
        /// </summary>
        public static readonly BindableProperty ChildrenPropertyProperty = BindableProperty.Create("ChildrenProperty",
            typeof(IList<View>),
            typeof(ZaltevanTemplatedItemsLayout),
            null,
            BindingMode.OneWay);

        public ZaltevanTemplatedItemsLayout() { }

        /// <summary>
        /// DataTemplate(Type) creates a new instance of the given type for each item.
        /// </summary>
        public ZaltevanTemplatedItemsLayout(Type itemTemplateType)
        {
            ItemsTemplate = new DataTemplate(itemTemplateType);
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemsTemplate
        {
            get { return (DataTemplate)GetValue(ItemsTemplateProperty); }
            set { SetValue(ItemsTemplateProperty, value); }
        }

        public Layout<View> ItemsLayout
        {
            get { return (Layout<View>)GetValue(ItemsLayoutProperty); }
            set { SetValue(ItemsLayoutProperty, value); }
        }

        public IList<View> ChildrenProperty
        {
            get { return (IList<View>)GetValue(ChildrenPropertyProperty); }
            set { SetValue(ChildrenPropertyProperty, value); }
        }

        /// <summary>
        /// Resolves to ChildrenProperty first, then to ItemsLayout.Children, and to null when
        /// neither is set.
        /// </summary>
        protected IList<View> Children => (ChildrenProperty) ?? (ItemsLayout)?.Children;

        void HandleItemsSourceChanged(object oldValue, object newValue)
        {
            // The old collection is unsubscribed first so its later changes no longer edit this
            // layout's children.
            var oldCollection = oldValue as INotifyCollectionChanged;
            if (oldCollection != null)
                oldCollection.CollectionChanged -= OnItemsCollectionChanged;

            InitializeChildren();

            var collection = newValue as INotifyCollectionChanged;
            if (collection != null)
                collection.CollectionChanged += OnItemsCollectionChanged;
        }

        protected virtual void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Views are inserted one after another from the reported index. For example,
                    // two items added at index 2 land at positions 2 and 3.
                    int idx = e.NewStartingIndex;
                    foreach (var item in e.NewItems)
                    {
                        Children.Insert(idx, CreateChild(item));
                        idx++;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveItems(e.OldItems, e.OldStartingIndex);
                    break;
                // Replace, Move and Reset all fall through to a full rebuild from ItemsSource.
                case NotifyCollectionChangedAction.Reset:
                default:
                    InitializeChildren();
                    break;
            }
        }

        private void RemoveItems(IList oldItems, int oldStartingIndex)
        {
            // Each removal shifts the following views down, so the same index is removed once per
            // old item. For example, three items removed from index 1 means calling RemoveAt(1)
            // three times.
            if (oldStartingIndex >= 0)
            {
                foreach (var item in oldItems)
                {
                    Children.RemoveAt(oldStartingIndex);
                }
            }
            else
            {
                // Without an index, each model is matched to the first view whose BindingContext
                // is that same object. If a model is listed twice, the earliest matching view
                // goes, and First throws InvalidOperationException when no view matches.
                foreach (var model in oldItems)
                {
                    int i = Children.IndexOf(Children.First(view => view.BindingContext == model));
                    Children.RemoveAt(i);
                }
            }
        }

        protected virtual void InitializeChildren()
        {
            //Use Children because it'll resolve the fall back Content.Children property
            if (ItemsLayout != null)
                Children.Clear();

            // Returning after the clear leaves the layout empty when there is no source or no
            // target list.
            if (ItemsSource == null || Children == null)
                return;

            foreach (object item in ItemsSource)
            {
                Children.Add(CreateChild(item));
            }
        }

        private View CreateChild(object item)
        {
            var content = ItemsTemplate;
            // A selector picks a template for each item, so items in one source can get different
            // views.
            if (ItemsTemplate is DataTemplateSelector)
                content = (ItemsTemplate as DataTemplateSelector).SelectTemplate(item, this);
            var view = content.CreateContent() as View;
            // This binding is what lets RemoveItems find a view from its model when no index is
            // given.
            view.BindingContext = item;
            // The hook runs before the view is added to the target list.
            OnChildCreated(view);
            return view;
        }

        /// <summary>
        /// Override to adjust each generated view. The base implementation does nothing.
        /// </summary>
        protected virtual void OnChildCreated(View child) { }
    }
}
