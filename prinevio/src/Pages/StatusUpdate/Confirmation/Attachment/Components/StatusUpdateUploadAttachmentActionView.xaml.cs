/*
 * Shows an action sheet popup that lists one tappable item for each uploadable attachment of the
 * current declaration confirmation. Each item's label comes from a localized resource, and tapping
 * it runs the view model's upload command. The constructor resolves the view model and the
 * localization provider, then InitializeView builds the items and records them by attachment code.
 * InitWithHandlers later stores the caller's callbacks and close command on the view model. It
 * then calls RefreshItems to restyle the existing items, so uploaded attachments show a lighter
 * first span than pending ones.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.DI;
using NormeZo.Forms.Extras.Converters;
using NormeZo.LoggerFacade;
using NormeZo.Localization;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.UIComponents.Views.Popups;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Constants = prinevio.Sources.Pages.Constants;
using Model = prinevio.Sources.Model;
using UIConstants = prinevio.Sources.Pages.Constants.UIConstants;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment.Components
{
    public partial class StatusUpdateUploadAttachmentActionView : AbstractActionSheetPopup
    {
        /// <summary>
        /// Maps each attachment code to its item so RefreshItems can restyle items in place. It
        /// holds only codes whose label resource was found, and a repeated code makes
        /// Dictionary.Add in InitializeView throw.
        /// </summary>
        private readonly Dictionary<string, StatusUpdateUploadAttachmentActionItem> _itemsByCode = new Dictionary<string, StatusUpdateUploadAttachmentActionItem>();
        private readonly ILocalizationResxProvider _localizationResxProvider;

        public StatusUpdateUploadAttachmentActionView()
        {
            // The binding context is set before InitializeComponent so bindings created there
            // resolve against this view model. Vm casts it back, so any other BindingContext type
            // makes every Vm access throw.
            BindingContext = DependencyResolver.Current.Resolve<StatusUpdateUploadAttachmentViewModel>();
            _localizationResxProvider = DependencyResolver.Current.Resolve<ILocalizationResxProvider>();
            InitializeComponent();
            // InitializeView needs both AttachmentList, created by InitializeComponent, and
            // _localizationResxProvider, which is why it runs last.
            InitializeView();
        }

        public StatusUpdateUploadAttachmentViewModel Vm => (StatusUpdateUploadAttachmentViewModel)BindingContext;

        /// <summary>
        /// The handlers are read from the view model only when an item is tapped, so they must be
        /// set before the user can tap. RefreshItems then updates label styles but never adds or
        /// removes items.
        /// </summary>
        public void InitWithHandlers(ICommand closeCommand, Func<Task> uploadEndCompletionHandler, Func<Task> uploadNewSentHandler)
        {
            Vm.UploadActionBeforeEndCompletion = uploadEndCompletionHandler;
            Vm.UploadNewSentHandler = uploadNewSentHandler;
            CloseButtonCommand = closeCommand;
            RefreshItems();
        }

        /// <summary>
        /// Pending-attachment style: the first span uses the bold font family and bold colour, the
        /// second span the simple font and colour, both at size 14.
        /// </summary>
        private FormatLabelConverter GetUnreadTextConverter()
        {
            return new FormatLabelConverter
            {
                SpanFormats = new List<IFormattedLabelSpan>
                {
                    new FormattedLabelSpan
                    {
                        FontSize = 14d,
                        ForegroundColor = UIConstants.CONTENT_BOLD_TEXT_TEXT_COLOR,
                        FontFamily = UIConstants.CONTENT_BOLD_TEXT_FONT_FAMILY
                    },
                    new FormattedLabelSpan
                    {
                        FontSize = 14d,
                        ForegroundColor = UIConstants.CONTENT_SIMPLE_TEXT_TEXT_COLOR,
                        FontFamily = UIConstants.CONTENT_SIMPLE_TEXT_FONT_FAMILY
                    }
                }
            };
        }

        /// <summary>
        /// Uploaded-attachment style: identical to the pending one except that the first span uses
        /// the simple font family. Only font weight tells the two states apart.
        /// </summary>
        private FormatLabelConverter GetReadTextConverter()
        {
            return new FormatLabelConverter
            {
                SpanFormats = new List<IFormattedLabelSpan>
                {
                    new FormattedLabelSpan
                    {
                        FontSize = 14d,
                        ForegroundColor = Constants.UIConstants.CONTENT_BOLD_TEXT_TEXT_COLOR,
                        FontFamily = Constants.UIConstants.CONTENT_SIMPLE_TEXT_FONT_FAMILY
                    },
                    new FormattedLabelSpan
                    {
                        FontSize = 14d,
                        ForegroundColor = Constants.UIConstants.CONTENT_SIMPLE_TEXT_TEXT_COLOR,
                        FontFamily = Constants.UIConstants.CONTENT_SIMPLE_TEXT_FONT_FAMILY
                    }
                }
            };
        }

        public void InitializeView()
        {
            // Clearing both the layout and the map lets this method run again without duplicate
            // items or stale map entries.
            AttachmentList.Children.Clear();
            _itemsByCode.Clear();

            foreach (Model.StatusUpdate.Data.StatusUpdateAttachmentData bundleAttachmentData in Vm.StatusUpdateConfirmation.UploadableAttachmentsList)
            {
                // The resource key is a fixed prefix followed by the attachment code. An
                // attachment with no matching resource, or a blank one, gets neither an item nor a
                // map entry.
                string itemLabel = _localizationResxProvider.ResourceManager.GetString("StatusUpdateUploadAttachmentLabelForAttachment" + bundleAttachmentData.Code);
                if (!string.IsNullOrWhiteSpace(itemLabel))
                {
                    // A separator goes before every item except the first, so n shown items get
                    // n-1 separators. For example, three labelled attachments give item,
                    // separator, item, separator, item.
                    if (AttachmentList.Children.Count > 0)
                    {
                        IList<View> children = AttachmentList.Children;
                        children.Add(new BoxView {Style = Constants.StylesConstants.SEPARATOR, HorizontalOptions = LayoutOptions.FillAndExpand});
                    }

                    FormatLabelConverter converter = Vm.StatusUpdateConfirmation.IsUploaded(bundleAttachmentData) ? GetReadTextConverter() : GetUnreadTextConverter();

                    // The tap passes the whole attachment data object, not just its code, as the
                    // command parameter.
                    StatusUpdateUploadAttachmentActionItem actionItem = new StatusUpdateUploadAttachmentActionItem
                    {
                        FormattedText = (FormattedString) converter.Convert(itemLabel, null, null, null),
                        Command = Vm.GoToUploadCommand,
                        CommandParameter = bundleAttachmentData
                    };

                    _itemsByCode.Add(bundleAttachmentData.Code, actionItem);
                    AttachmentList.Children.Add(actionItem);
                }
            }
        }

        /// <summary>
        /// Re-reads each label and reapplies the read or unread style from the current upload
        /// state. Codes skipped in InitializeView have no entry and are ignored, and attachments
        /// added to the list since then never get an item here.
        /// </summary>
        private void RefreshItems()
        {
            foreach (Model.StatusUpdate.Data.StatusUpdateAttachmentData attachmentData in Vm.StatusUpdateConfirmation.UploadableAttachmentsList)
            {
                string itemLabel = _localizationResxProvider.ResourceManager.GetString("StatusUpdateUploadAttachmentLabelForAttachment" + attachmentData.Code);
                if (_itemsByCode.ContainsKey(attachmentData.Code))
                {
                    StatusUpdateUploadAttachmentActionItem actionItem = _itemsByCode[attachmentData.Code];
                    FormatLabelConverter converter = Vm.StatusUpdateConfirmation.IsUploaded(attachmentData) ? GetReadTextConverter() : GetUnreadTextConverter();
                    actionItem.FormattedText = (FormattedString) converter.Convert(itemLabel, null, null, null);
                }
            }
        }

        /// <summary>
        /// Nothing is released or reset when the popup is dismissed.
        /// </summary>
        public override void Dismissed()
        {
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // Focus is queued on the main thread rather than set directly, so screen-reader focus
            // moves to the title only after the current parent change has been handled.
            Device.BeginInvokeOnMainThread(() => AccessibilityUtils.FocusOnElement(TitleLabel));
        }
    }
}
