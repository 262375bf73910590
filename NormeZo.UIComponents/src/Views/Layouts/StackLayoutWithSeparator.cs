using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Layouts
{
    /// <summary>
    /// StackLayout showing a separator between each two of its items. Items go into
    /// InternalChildren; the layout's Children are the items with a new SeparatorType view in
    /// between.
    /// </summary>
    public class StackLayoutWithSeparator : StackLayout
    {
        public static readonly BindableProperty SeparatorTypeProperty = BindableProperty.Create(nameof(SeparatorType), typeof(Type), typeof(StackLayoutWithSeparator), null,
            propertyChanged: (bindable, oldValue, newValue) => ((StackLayoutWithSeparator)bindable).RefreshChildren());

        public StackLayoutWithSeparator()
        {
            InternalChildren.CollectionChanged += OnInternalChildrenChanged;
        }

        /// <summary>
        /// Type of the separator view, created with its parameterless constructor.
        /// </summary>
        public Type SeparatorType
        {
            get => (Type)GetValue(SeparatorTypeProperty);
            set => SetValue(SeparatorTypeProperty, value);
        }

        /// <summary>
        /// The items, without the separators.
        /// </summary>
        public ObservableCollection<View> InternalChildren { get; } = new ObservableCollection<View>();

        private void OnInternalChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshChildren();
        }

        private void RefreshChildren()
        {
            Children.Clear();
            foreach (View item in InternalChildren)
            {
                if (Children.Count > 0 && SeparatorType != null)
                {
                    Children.Add((View)Activator.CreateInstance(SeparatorType));
                }
                Children.Add(item);
            }
        }
    }
}
