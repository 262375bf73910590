/*
 * Represents one selectable time slot: a clickable view loads its XAML layout, and a view model
 * holds the slot, its select command and a selection flag from which both styles are derived.
 */
using prinevio.Sources.Pages.Constants;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice.Components
{
    [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
    public partial class TimeSlotView : ClickableContentView
    {
        public TimeSlotView()
        {
            InitializeComponent();
        }
    }

    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class TimeSlotViewModel
    {
        public Model.AppointmentMaking.Data.TimeSlot TimeSlot { get; }

        public ICommand SelectTimeCommand { get; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Recomputed on each read from IsSelected: true gives the selected container style, false
        /// the plain time-slot style.
        /// </summary>
        public Style ContentViewStyle => IsSelected ? StylesConstantsV2.TIME_SLOT_SELECTED_CONTENT_VIEW : StylesConstantsV2.TIME_SLOT_CONTENT_VIEW;

        /// <summary>
        /// Unselected labels use the design system's base body style instead of a time-slot label
        /// style.
        /// </summary>
        public Style LabelStyle => IsSelected ? StylesConstantsV2.TIME_SLOT_SELECTED_LABEL : DSStyles.DS_BASELABEL_BODY;

        public TimeSlotViewModel(Model.AppointmentMaking.Data.TimeSlot timeSlot, ICommand selectTimeCommand, bool isSelected)
        {
            TimeSlot = timeSlot;
            SelectTimeCommand = selectTimeCommand;
            IsSelected = isSelected;
        }
    }
}
