/*
 * Wraps a Picker with a title label and an error label, and forwards the bindable properties into
 * those inner controls. Selection flows both ways: SelectedItem pushes into MyPicker.SelectedItem,
 * and the picker's SelectedIndexChanged writes back into SelectedItem. The _updatingItems flag
 * cuts that path while the item list is being replaced. The picker's Unfocused event is raised
 * again with this control as the sender.
 */
using System;
using System.Collections;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component
{
    /// <summary>
    /// A titled picker with its error message; Title is the text shown while nothing is picked.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickerSelector : StackLayout
    {
        /// <summary>
        /// The title row takes no room while there is no title.
        /// </summary>
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(PickerSelector), default(string), propertyChanged: (bindable, oldValue, newValue) =>
            {
                var selector = (PickerSelector)bindable;
                selector.MyLabel.Text = (string)newValue;
                selector.MyLabel.IsVisible = !string.IsNullOrEmpty((string)newValue);
            });

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(PickerSelector), default(string), propertyChanged: (bindable, oldValue, newValue) => ((PickerSelector)bindable).MyPicker.Title = (string)newValue);

        /// <summary>
        /// Every new list goes through UpdateItems, which applies the current SelectedItem to it
        /// again.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(PickerSelector), default(IList), propertyChanged: (bindable, oldValue, newValue) => ((PickerSelector)bindable).UpdateItems((IList)newValue));

        /// <summary>
        /// Two-way by default: a pick reaches the view model without Mode in the binding.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(PickerSelector), default(object), BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((PickerSelector)bindable).MyPicker.SelectedItem = newValue);

        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(PickerSelector), default(string), propertyChanged: (bindable, oldValue, newValue) =>
            {
                var selector = (PickerSelector)bindable;
                selector.MyErrorMessage.Text = (string)newValue;
                selector.MyErrorMessage.IsVisible = !string.IsNullOrWhiteSpace((string)newValue);
            });

        public event EventHandler<FocusEventArgs> Unfocused;

        /// <summary>
        /// This is true only inside UpdateItems. While it is set, index changes from the picker are
        /// not copied into SelectedItem.
        /// </summary>
        private bool _updatingItems;

        public PickerSelector()
        {
            InitializeComponent();

            MyPicker.SelectedIndexChanged += (sender, e) =>
            {
                if (!_updatingItems)
                {
                    // Copies the pick into the bindable property, from which it flows to the view
                    // model. The change callback then writes the same object back into MyPicker;
                    // the value is equal there, so no further change follows.
                    SelectedItem = MyPicker.SelectedItem;
                }
            };
            // Handlers receive the selector as the sender, not the inner picker.
            MyPicker.Unfocused += (sender, e) => Unfocused?.Invoke(this, e);
        }

        /// <summary>
        /// A new list resets the picker's selection; the selected item is put back afterwards
        /// rather than cleared in the view model.
        /// </summary>
        private void UpdateItems(IList items)
        {
            _updatingItems = true;
            // Replacing ItemsSource can change the picker's selected index. Without the flag, that
            // change would write a null or wrong item into SelectedItem.
            MyPicker.ItemsSource = items;
            // If the kept item is not in the new list, the picker cannot select it. SelectedItem
            // still keeps its value, because the flag is still set when the index changes.
            MyPicker.SelectedItem = SelectedItem;
            _updatingItems = false;
        }

        #region Properties

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public IList ItemsSource
        {
            get => (IList)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public string ErrorMessage
        {
            get => (string)GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }

        #endregion
    }
}
