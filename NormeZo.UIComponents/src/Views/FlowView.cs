/*
 * FlowView, a FlowLayout subclass, builds its Children by creating ItemTemplate content once per
 * DataSource item and setting that item as the child's BindingContext. Changing either DataSource
 * or ItemTemplate clears and rebuilds every child. A DataSource change also moves the
 * CollectionChanged subscription from the old source to the new one when they are observable, then
 * calls UpdateChildrenLayout.
 */
using System.Collections;
using System.Collections.Specialized;
using NormeZo.UIComponents.Views.Layouts;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views
{
    /// <summary>
    /// Creates one child per DataSource item from ItemTemplate. For observable sources it also
    /// follows their changes.
    /// </summary>
    public class FlowView : FlowLayout
    {
        /// <summary>
        /// The validate callback hands off to ValidateDataSourceValue so a subclass can reject a
        /// source. The change callback receives both the old and the new collection so the
        /// subscription can be moved.
        /// </summary>
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(IEnumerable), typeof(FlowView), null, BindingMode.OneWay,
          (bindable, value) => ((FlowView)bindable).ValidateDataSourceValue((IEnumerable)value), (bindable, oldvalue, newvalue) =>
          {
              ((FlowView)bindable).OnDataSourceChanged((IEnumerable)oldvalue, (IEnumerable)newvalue);
          });

        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        /// <summary>
        /// A template change rebuilds the children but, unlike a DataSource change, does not call
        /// UpdateChildrenLayout here.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(FlowView), null, BindingMode.OneWay, null, (bindable, oldvalue, newvalue) =>
        {
            ((FlowView)bindable).RefreshChildren();
        });

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        void RefreshChildren()
        {
            // Clearing first means that a null template or a null source leaves the view empty;
            // otherwise the children follow the enumeration order of DataSource.
            Children.Clear();
            if (ItemTemplate != null && DataSource != null)
            {
                foreach (var tmp in DataSource)
                {
                    var content = ItemTemplate.CreateContent() as View;
                    content.BindingContext = tmp;
                    Children.Add(content);
                }
            }
        }

        protected virtual bool ValidateDataSourceValue(IEnumerable value)
        {
            // The base version accepts every value, null included.
            return true;
        }

        protected virtual void OnDataSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (oldValue is INotifyCollectionChanged existingObservableItemsSource)
            {
                // Unsubscribing keeps later changes in the old source from editing this view's
                // children.
                existingObservableItemsSource.CollectionChanged -= OnItemsSourceChanged;
            }

            if (DataSource != null)
            {
                if (newValue is INotifyCollectionChanged newObservableItemsSource)
                {
                    newObservableItemsSource.CollectionChanged += OnItemsSourceChanged;
                }
            }

            RefreshChildren();
            UpdateChildrenLayout();
        }

        /// <summary>
        /// Add and Remove are mirrored. Other actions rebuild every child.
        /// </summary>
        void OnItemsSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Inserting from NewStartingIndex upward keeps a multi-item add in order; for
                // example, two items added at index 3 become the children at 3 and 4.
                var index = e.NewStartingIndex;
                foreach (var eNewItem in e.NewItems)
                {
                    var content = ItemTemplate.CreateContent() as View;
                    content.BindingContext = eNewItem;
                    Children.Insert(index, content);

                    index++;
                }
                UpdateChildrenLayout();
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var eOldItem in e.OldItems)
                {
                    // Removing at the same index once per old item takes out a contiguous block,
                    // because each removal shifts the following children down; two items removed
                    // from index 2 remove the children at 2 and 3.
                    Children.RemoveAt(e.OldStartingIndex);
                }
                UpdateChildrenLayout();
            }
            else
            {
                // Replace, Move and Reset all rebuild every child from DataSource.
                RefreshChildren();
                UpdateChildrenLayout();
            }
        }
    }
}
