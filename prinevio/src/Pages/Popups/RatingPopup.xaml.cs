/*
 * Shows a rating prompt whose rating, comment and "no thanks" buttons pass the user's choice to an
 * injected delegate and then complete the popup's TaskCompletionSource with true. Closing or
 * dismissing completes it with false instead. The commands are created lazily and all share one
 * ExclusiveCommand domain string.
 */
using System.Windows.Input;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Rating.Services.Message.Popup;
using NormeZo.UIComponents.Views.Popups;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions;

namespace prinevio.Sources.Pages.Popups
{
    public partial class RatingPopup : AbstractImagePopup
    {
        /// <summary>
        /// Domain key passed to all four commands this popup creates.
        /// </summary>
        private const string COMMANDS_DOMAIN = "PopupCommandsDomain";

        private ICommand _ratingButtonCommand;
        /// <summary>
        /// Created on first read and cached in the backing field, so the binding always gets the
        /// same instance.
        /// </summary>
        public ICommand RatingButtonCommand =>
            _ratingButtonCommand ?? (_ratingButtonCommand = new ExclusiveCommand(() =>
            {
                _ratingPopupDelegate.DoRating();
                // TrySetResult leaves an already set result alone, so a later dismissal cannot
                // turn true into false.
                TaskCompletionSource.TrySetResult(true);
            }, COMMANDS_DOMAIN));

        private ICommand _commentButtonCommand;
        public ICommand CommentButtonCommand =>
            _commentButtonCommand ?? (_commentButtonCommand = new ExclusiveCommand(() =>
            {
                _ratingPopupDelegate.SendOpinion();
                TaskCompletionSource.TrySetResult(true);
            }, COMMANDS_DOMAIN));

        private ICommand _noThanksButtonCommand;
        public ICommand NoThanksButtonCommand =>
            _noThanksButtonCommand ?? (_noThanksButtonCommand = new ExclusiveCommand(() =>
            {
                _ratingPopupDelegate.NotNow();
                TaskCompletionSource.TrySetResult(true);
            }, COMMANDS_DOMAIN));

        private readonly IRatingPopupDelegate _ratingPopupDelegate;

        public RatingPopup(IRatingPopupDelegate ratingPopupDelegate)
        {
            InitializeComponent();
            // Binds the XAML content to this popup so the buttons find the command properties.
            Content.BindingContext = this;

            _ratingPopupDelegate = ratingPopupDelegate;
            CanBeDismissedWithAndroidBackButton = true;
            CloseButtonCommand = new ExclusiveCommand(() =>
                                                      {
                                                          _ratingPopupDelegate.PopupClosed();
                                                          // Close reuses Dismissed, so closing yields false
                                                          // after notifying the delegate.
                                                          Dismissed();
                                                      }, COMMANDS_DOMAIN);
        }

        public override void Dismissed()
        {
            // Gives false when no button was chosen; if a button already completed the task, this
            // has no effect.
            TaskCompletionSource.TrySetResult(false);
        }
    }
}
