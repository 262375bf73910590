/*
 * Wraps a segmented button with a label and exposes its selection, segment list and label text as
 * bindable properties. The constructor binds the inner button's SelectedItem and Segments to this
 * control's own properties, so values bound from outside flow into it. The inner button's
 * selection change is raised again as this control's event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.DesignSystem.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DSSegmentedButtonSelector : StackLayout
    {
        /// <summary>
        /// Two-way by default, so a page binding without an explicit mode also receives changes
        /// that come back from the inner button.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(
                "SelectedItem",
                typeof(object),
                typeof(DSSegmentedButtonSelector),
                null,
                defaultBindingMode:BindingMode.TwoWay);

        public static readonly BindableProperty SegmentsProperty =
            BindableProperty.Create(
                "Segments",
                typeof(IList),
                typeof(DSSegmentedButtonSelector),
                null,
                defaultBindingMode:BindingMode.TwoWay);

        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(
                "Label",
                typeof(string),
                typeof(DSSegmentedButtonSelector),
                String.Empty,
                defaultBindingMode:BindingMode.OneWay,
                propertyChanged: (BindableObject bindable, object oldValue, object newValue) => {
                    (bindable as DSSegmentedButtonSelector).MyLabel.Text = (string)newValue;

                });

        public DSSegmentedButtonSelector()
        {
            // Must run first, because it creates MySegmentedButton and MyLabel, which are used
            // below and in the Label callback.
            InitializeComponent();

            // With this control as the binding context, the two path bindings resolve against this
            // control's properties rather than the page's context.
            MySegmentedButton.BindingContext = this;
            MySegmentedButton.SetBinding(DSSegmentedButton.SelectedItemProperty, 
                new Binding("SelectedItem"));

            MySegmentedButton.SetBinding(DSSegmentedButton.SegmentsProperty,
                new Binding("Segments"));

            MySegmentedButton.OnSelectedItemChanged += selectedItem =>
            {
                OnSelectedItemChanged?.Invoke(this, selectedItem);
            };
        }

        /// <summary>
        /// Starts with an empty handler, so raising the event works even when no one has
        /// subscribed.
        /// </summary>
        public event EventHandler<Object>
            OnSelectedItemChanged = (a,b) => { };

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public Object SelectedItem
        {
            get => (Object)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public IList Segments
        {
            get => (IList)GetValue(SegmentsProperty);
            set => SetValue(SegmentsProperty, value);
        }
    }
}
