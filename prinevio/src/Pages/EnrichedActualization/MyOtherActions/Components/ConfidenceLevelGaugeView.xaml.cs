/*
 * Shows a vertical list of confidence-level rows inside GridContainer and keeps one row marked as
 * selected. Replacing ConfidenceLevelItems clears and rebuilds every row. Changing
 * SelectedConfidenceLevel only updates the IsSelected flag on each item. Each row binds its
 * IsSelected to its own item, so those flag writes reach the rows through data binding.
 */
using prinevio.Sources.Model.EnrichedActualization.Data;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyOtherActions.Components {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfidenceLevelGaugeView : AbsoluteLayout {

        /// <summary>
        /// Only assigning a new collection, null included, runs the rebuild. Adding to or removing
        /// from the same collection instance does not, because nothing else calls
        /// CreateConfidenceLevelQuestions.
        /// </summary>
        public static readonly BindableProperty ConfidenceLevelItemsProperty = BindableProperty.Create(
            nameof(ConfidenceLevelItems),
            typeof(IEnumerable<ConfidenceLevelItemViewModel>),
            typeof(ConfidenceLevelGaugeView),
            null,
            BindingMode.TwoWay,
            null,
            (bindable, oldValue, newValue) => {
                var control = (ConfidenceLevelGaugeView)bindable;
                control.CreateConfidenceLevelQuestions();
            },
            null, null, null
        );

        /// <summary>
        /// The default is Unknown. A change here updates the selection flags but keeps the existing
        /// rows.
        /// </summary>
        public static readonly BindableProperty SelectedConfidenceLevelProperty = BindableProperty.Create(
            nameof(SelectedConfidenceLevel),
            typeof(ConfidenceLevel),
            typeof(ConfidenceLevelGaugeView),
            ConfidenceLevel.Unknown,
            BindingMode.TwoWay,
            null,
            (bindable, oldValue, newValue) => {
                var control = (ConfidenceLevelGaugeView)bindable;
                control.UpdateSelectedQuestion();
            },
            null, null, null
        );

        public ConfidenceLevelGaugeView() {
            InitializeComponent();
        }

        public ConfidenceLevel SelectedConfidenceLevel {
            get => (ConfidenceLevel)GetValue(SelectedConfidenceLevelProperty);
            set => SetValue(SelectedConfidenceLevelProperty, value);
        }

        public IEnumerable<ConfidenceLevelItemViewModel> ConfidenceLevelItems {
            get => (IEnumerable<ConfidenceLevelItemViewModel>)GetValue(ConfidenceLevelItemsProperty);
            set => SetValue(ConfidenceLevelItemsProperty, value);
        }

        public void CreateConfidenceLevelQuestions() {
            // Clearing comes first so a rebuild does not add rows on top of old ones. A null
            // collection leaves the grid empty.
            GridContainer.Children.Clear();
            if (ConfidenceLevelItems == null) {
                return;
            }

            var row = 0;
            foreach (var item in ConfidenceLevelItems) {
                // BindingContext = item makes the IsSelected binding below resolve against this
                // item.
                var cell = new ConfidenceLevelItemView() {
                    Text = item.Label,
                    ConfidenceLevel = item.ConfidenceLevel,
                    SelectCommand = item.SelectCommand,
                    BindingContext = item
                };
                cell.SetBinding(ConfidenceLevelItemView.IsSelectedProperty, new Binding(nameof(ConfidenceLevelItemViewModel.IsSelected)));

                // Items go into column 0, one row each, in enumeration order. For example, the
                // third item lands in row 2.
                GridContainer.Children.Add(cell, 0, row);

                row++;
            }

            // Applies the current selection to the new rows, since SelectedConfidenceLevel may
            // have been set before the items arrived.
            UpdateSelectedQuestion();
        }

        public void UpdateSelectedQuestion() {
            if (ConfidenceLevelItems == null) {
                return;
            }

            foreach (var item in ConfidenceLevelItems) {
                // With SelectedConfidenceLevel High, only items whose level is High become true
                // and all others false. With Unknown, no item is selected unless one carries
                // Unknown.
                item.IsSelected = (item.ConfidenceLevel == SelectedConfidenceLevel);
            }
        }
    }
}
