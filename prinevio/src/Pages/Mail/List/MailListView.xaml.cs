/*
 * Watches list rows as they scroll into view and raises LoadNextPageRequested whenever the
 * load-next placeholder row appears, so a listener can fetch another page; Dispose detaches the
 * handler.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Pages.Mail.List.ListItems;

namespace prinevio.Sources.Pages.Mail.List
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MailListView : IDisposable
    {
        public MailListView()
        {
            InitializeComponent();

            // Cannot bind entity command on items
            MailsListView.ItemAppearing += HandleItemAppearing;
        }

        /// <summary>
        /// The empty delegate keeps Invoke from meeting null when nobody subscribes.
        /// </summary>
        public event EventHandler LoadNextPageRequested = delegate { };

        void HandleItemAppearing(object sender, ItemVisibilityEventArgs args)
        {
            // Every other row type is ignored, and the event fires again each time the placeholder
            // reappears.
            if (args.Item is MailLoadNextViewModel)
            {
                LoadNextPageRequested.Invoke(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            MailsListView.ItemAppearing -= HandleItemAppearing;
        }
    }
}
