/*
 * Shows a titled action sheet that lists caller-supplied items, marks the current choice and
 * reports a new pick through a callback. The constructor fills the list and scrolls to the given
 * item. While the sheet is shown, a scroll handler toggles a shadow. Picking an item stores it,
 * invokes the callback, then runs the dismissal path, which detaches the handler and closes the
 * sheet.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components.ZaltevanListView;
using NormeZo.Commons.Components.Scrollable;
using NormeZo.Commons.Converters.ItemConverters;
using NormeZo.UIComponents.Views.ActionSheets.Internals;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component.ItemSelector
{
    ///<summary>
    /// Generic actionsheet window for displaying options in a list.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DSItemSelectorActionSheet
    {
        private ExclusiveCommand _selectTemplateCommand;

        private object _selectedItem;

        private readonly IObjectToStringConverter _itemConverter;

        private readonly ItemSelected _itemSelectedDelegate;

        public delegate void ItemSelected(object selectedItem);
        
        /// <summary>
        /// Creates an action sheet with an items list.
        /// </summary>
        /// <param name="title">Title of the window</param>
        /// <param name="mailTemplates">List of elements to display for choice</param>
        /// <param name="itemConverter">Converts the display of an item of the list of elements</param>
        /// <param name="selectedItem">Currently selected element</param>
        /// <param name="itemSelectedDelegate">Called when an element is selected</param>
        public DSItemSelectorActionSheet(
            string title,
            IList mailTemplates,
            IObjectToStringConverter itemConverter,
            object selectedItem,
            ItemSelected itemSelectedDelegate)
        {
            InitializeComponent();
            // Makes bindings resolve against this sheet's own properties, such as the command,
            // converter and selected item.
            BindingContext = this;
            Title = title;
            _itemSelectedDelegate = itemSelectedDelegate;
            _itemConverter = itemConverter;
            // The items must be assigned before the selection so that the scroll target below is
            // already in the list.
            MailTemplateListView.ItemsSource = mailTemplates;
            SelectedItem = selectedItem;
            if(SelectedItem != null)
            {
                MailTemplateListView.ScrollTo(SelectedItem, ScrollToPosition.MakeVisible, true);
            }
        }

        public override void Displayed()
        {
            base.Displayed();
            // Subscribed only while displayed, and removed again in Dismissed, so the handler does
            // not outlive the shown sheet.
            MailTemplateListView.OnScrolled += ListViewScrolled;
        }

        public override void Dismissed()
        {
            base.Dismissed();
            MailTemplateListView.OnScrolled -= ListViewScrolled;
            Close(false);
        }

        /// <summary>
        /// Created lazily on first access and then reused.
        /// </summary>
        public ICommand SelectTemplateCommand => _selectTemplateCommand ?? (_selectTemplateCommand = new ExclusiveCommand(selectedItem =>
        {
            SelectedItem = selectedItem;
            // Raises the property change first, then hands the stored value to the caller.
            _itemSelectedDelegate(SelectedItem);
            Dismissed();
        }, "default"));

        public IObjectToStringConverter ItemConverter => _itemConverter;

        public object SelectedItem
        {
            get => _selectedItem;
            set
            {
                // The comparison is by reference for objects, so reassigning the same instance
                // raises no change notification.
                if(_selectedItem == value)
                {
                    return;
                }
                _selectedItem = value;
                OnPropertyChanged();
            }
        }

        private void ListViewScrolled(ZaltevanScrolledEventArgs e)
        {
            // At ScrollY 0 the shadow is hidden, and at 12 it is shown.
            ShadowIsVisible = e.ScrollY > 0;
        }
    }
}
