/*
 * Month picker input field. The MyPicker control holds the list and the selection, while this
 * control exposes ItemsSource and SelectedItem as its own bindable properties. The constructor
 * makes the control the picker's binding context and binds the picker to these properties, so a
 * picker choice flows into SelectedItem and, through its TwoWay mode, out to the page. A selection
 * change refreshes the label that shows the item's text and moves the field name out of the
 * placeholder position. Taps and the right button open the picker, and focus changes update the
 * field's colors.
 */
using System;
using System.Collections;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Controls.InputFields.Internals;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DSMonthSelector
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource),
                                    typeof(IList),
                                    typeof(DSMonthSelector),
                                    null,
                                    BindingMode.OneWay);

        /// <summary>
        /// TwoWay by default, so a bound view-model property updates from the picker without the
        /// page choosing a mode.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem),
                                    typeof(object),
                                    typeof(DSMonthSelector),
                                    null,
                                    BindingMode.TwoWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                    {
                                        var self = (DSMonthSelector)bindable;
                                        self.UpdateSelectedItemLabel();
                                        // Both calls read SelectedItem, which already holds the
                                        // new value when this callback runs.
                                        self.CheckPlaceholderPosition();
                                    });

        public IList ItemsSource
        {
            get => (IList)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => (object)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Reports the picker's focus, and false while MyPicker is not yet created.
        /// </summary>
        public override bool IsFocused => MyPicker?.IsFocused ?? false;

        public DSMonthSelector()
        {
            InitializeComponent();

            // Binding the picker to this control's own properties is what links the picker with
            // the outer bindings.
            MyPicker.BindingContext = this;
            MyPicker.SetBinding(ZaltevanPicker.ItemsSourceProperty, nameof(ItemsSource));
            MyPicker.SetBinding(ZaltevanPicker.SelectedItemProperty, nameof(SelectedItem));

            MyPicker.Focused += OnPickerFocused;
            MyPicker.Unfocused += OnPickerUnfocused;

            // Hides the label at start, because SelectedItem is null until a binding assigns it.
            UpdateSelectedItemLabel();
            RightButtonCommand = new ExclusiveCommand(() => { MyPicker.Focus(); });
        }

        public override bool IsEmpty => SelectedItem == null;

        private void OnPickerFocused(object sender, FocusEventArgs a)
        {
            UpdateUIColor();
        }

        private void OnPickerUnfocused(object sender, FocusEventArgs a)
        {
            UpdateUIColor();
        }

        private void UpdateSelectedItemLabel()
        {
            var hasSelection = SelectedItem != null;

            SelectedItemLabel.IsVisible = hasSelection;
            if (hasSelection)
            {
                // The text comes from the item's ToString, for example SelectableMonthItem's month
                // and year.
                SelectedItemLabel.Text = SelectedItem.ToString();
            }
        }

        protected override void InputField_Tapped(object sender, EventArgs e)
        {
            MyPicker.Focus();
            UpdateUIColor();
        }

        protected void CheckPlaceholderPosition()
        {
            // This runs when there is no field name or a selection exists. A name still at Bottom
            // is then animated up while focused, or moved straight to Top otherwise.
            if (string.IsNullOrEmpty(FieldName) || IsEmpty == false)
            {
                if (_fieldNamePosition == DSFieldNamePosition.Bottom)
                {
                    if (IsFocused)
                    {
                        PlayFocusAnimation();
                    }
                    else
                    {
                        SetFieldNamePositionToTop();
                    }
                }
            }
        }
    }
}
