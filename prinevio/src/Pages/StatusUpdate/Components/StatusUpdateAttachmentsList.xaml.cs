/*
 * Shows up to two justificatory attachment blocks (Justificatory1 and Justificatory2, built from
 * the XAML) with a separator between them, all driven by a single Confirmation object. Assigning
 * Confirmation gives each block its own de-duplicated list of codes, its address and its
 * visibility, and shows the separator when either block is visible. Text and TextStyle go only to
 * Justificatory1. Every handler reads the XAML children, so InitializeComponent must run before
 * any of these properties is set.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Components
{
    public partial class StatusUpdateAttachmnentsList : StackLayout
    {
        /// <summary>
        /// InitializeComponent creates Justificatory1, Justificatory2 and SeparatorJustificatory,
        /// which every property callback below dereferences.
        /// </summary>
        public StatusUpdateAttachmnentsList()
        {
            InitializeComponent();
        }

        public StatusUpdateConfirmationData Confirmation
        {
            get => (StatusUpdateConfirmationData) GetValue(ConfirmationProperty);
            set => SetValue(ConfirmationProperty, value);
        }

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Style TextStyle
        {
            get => (Style) GetValue(TextStyleProperty);
            set => SetValue(TextStyleProperty, value);
        }

        /// <summary>
        /// Returns null for a null list, otherwise the distinct Code values in first-seen order,
        /// e.g. codes A, B, A give [A, B]; a null Code is kept once like any other value.
        /// </summary>
        private List<string> GetCodesList(List<StatusUpdateAttachmentData> attachments)
        {
            if (attachments == null)
                return null;

            List<string> ret = new List<string>();
            foreach (StatusUpdateAttachmentData attachment in attachments)
            {
                // List.Contains is a linear scan, so de-duplication costs grows with the square of
                // the attachment count.
                if (ret.Contains(attachment.Code))
                    continue;
                
                ret.Add(attachment.Code);
            }
            return ret;

        }


        /// <summary>
        /// Runs as propertyChanging, before the new value is stored, so it works from newValue and
        /// not from the Confirmation getter; a null confirmation hides both blocks and sets their
        /// codes and addresses to null.
        /// </summary>
        public static readonly BindableProperty ConfirmationProperty = BindableProperty.Create(
            nameof(Confirmation), typeof(StatusUpdateConfirmationData), typeof(StatusUpdateAttachmnentsList),null, BindingMode.OneWay, null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var attachments = (StatusUpdateAttachmnentsList) bindable;

                StatusUpdateConfirmationData confirmation = (StatusUpdateConfirmationData) newValue;

                // A block is visible only when its code list is non-null and holds at least one
                // entry; the null-conditional reads further down give null codes and addresses in
                // the same cases.
                var isVisible1 = confirmation != null && confirmation.JustificatoryCodes1 != null && confirmation.JustificatoryCodes1.Count > 0;

                var isVisible2 = confirmation != null && confirmation.JustificatoryCodes2 != null && confirmation.JustificatoryCodes2.Count > 0;

                // The separator shows when at least one block is visible, so a single visible
                // block still gets it.
                bool isVisible = isVisible1 || isVisible2;

                attachments.Justificatory1.IsVisible = isVisible1;
                attachments.Justificatory1.JustificatoryCodes = attachments.GetCodesList(confirmation?.JustificatoryCodes1);
                attachments.Justificatory1.Address = confirmation?.JustificatoryAddress1;
                // Clearing Justificatory2.Text on every confirmation change leaves Justificatory1,
                // fed by the Text property, as the only block with text.
                attachments.Justificatory2.Text = null;
                attachments.Justificatory2.IsVisible = isVisible2;
                attachments.Justificatory2.JustificatoryCodes = attachments.GetCodesList(confirmation?.JustificatoryCodes2);
                attachments.Justificatory2.Address = confirmation?.JustificatoryAddress2;

                // Show hide separator
                attachments.SeparatorJustificatory.IsVisible = isVisible;
            });

        /// <summary>
        /// Forwards the value only to Justificatory1, before it is stored on this view.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(StatusUpdateAttachmnentsList), null, BindingMode.OneWay, null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var attachments = (StatusUpdateAttachmnentsList) bindable;
                attachments.Justificatory1.Text = (string) newValue;
            });

        /// <summary>
        /// Forwards the style only to Justificatory1, in the same way as Text.
        /// </summary>
        public static readonly BindableProperty TextStyleProperty = BindableProperty.Create(
            nameof(TextStyle), typeof(Style), typeof(StatusUpdateAttachmentItem), null, BindingMode.OneWay, null,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var attachments = (StatusUpdateAttachmnentsList) bindable;
                attachments.Justificatory1.TextStyle = (Style) newValue;
            }); 
    }
}
