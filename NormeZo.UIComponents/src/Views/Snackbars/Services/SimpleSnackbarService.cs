/*
 * Wraps an inner snackbar service so callers can show a snackbar from just a message, an optional
 * action and an optional close callback. Each display call builds a SnackbarConfig from the
 * instance's default position, duration, style and click-dismiss settings, then forwards it to the
 * inner service. Dismiss and Dispose calls are forwarded too.
 */
using System;
using System.Threading.Tasks;
using NormeZo.UIComponents.Utils;
using NormeZo.UIComponents.Views.Snackbars.Config;
using NormeZo.UIComponents.Views.Snackbars.Views;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Snackbars.Services
{
    public class SimpleSnackbarService : ISimpleSnackbarService, IDisposable
    {
        /// <summary>
        /// These defaults are read again on every display call, so changing them affects later
        /// snackbars but not one already shown. Only the position has an explicit start value; the
        /// others start as null, 0 and false.
        /// </summary>
        public SnackbarPosition DefaultPosition { get; set; } = SnackbarPosition.Bottom;

        public SimpleSnackbarService(ISnackbarService snackbarService)
        {
            _innerSnackbarService = snackbarService;
        }

        public Style DefaultStyle { get; set; }

        public int DefaultDuration { get; set; }

        public bool DismissWhenClicked { get; set; }

        /// <summary>
        /// Returns whatever the static factory gives back; its creator wraps
        /// SnackbarService.Default.
        /// </summary>
        public static ISimpleSnackbarService Default => _defaultInstanceFactory.Default;

        public Task DismissCurrentSnackbar() =>
          _innerSnackbarService.DismissCurrentSnackbar();
        /// <summary>
        /// The overloads differ only in which of the action and close callback they supply; a
        /// missing one is passed on as null.
        /// </summary>
        public Task DisplaySnackbar(string message, SnackbarViewAnimation viewAnimation = SnackbarViewAnimation.Translate) =>
          _innerSnackbarService.DisplaySnackbar(CreateConfig(message, null, null, null, viewAnimation));
        public Task DisplaySnackbar(string message, string actionLabel, Action actionCallback, SnackbarViewAnimation viewAnimation = SnackbarViewAnimation.Translate) =>
          _innerSnackbarService.DisplaySnackbar(CreateConfig(message, actionLabel, actionCallback, null, viewAnimation));
        public Task DisplaySnackbar(string message, SnackbarDismissedDelegate closeCallback, SnackbarViewAnimation viewAnimation = SnackbarViewAnimation.Translate) =>
          _innerSnackbarService.DisplaySnackbar(CreateConfig(message, null, null, closeCallback, viewAnimation));
        public Task DisplaySnackbar(string message, string actionLabel, Action actionCallback, SnackbarDismissedDelegate closeCallback, SnackbarViewAnimation viewAnimation = SnackbarViewAnimation.Translate) =>
          _innerSnackbarService.DisplaySnackbar(CreateConfig(message, actionLabel, actionCallback, closeCallback, viewAnimation));

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The inner service is disposed only on an explicit Dispose call, and only if it
        /// implements IDisposable.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_innerSnackbarService is IDisposable disposableSnackbar)
                {
                    disposableSnackbar.Dispose();
                }
            }
        }

        protected virtual SnackbarConfig CreateConfig(string message, string actionLabel, Action actionCallback, SnackbarDismissedDelegate closeCallback, SnackbarViewAnimation viewAnimation)
        {
            SnackbarConfig config =
                new SnackbarConfig(message, closeCallback)
                    .WithDuration(DefaultDuration)
                    .WithPosition(DefaultPosition)
                    .DismissWhenClicked(DismissWhenClicked)
                    .DismissWhenClickOutside(DismissWhenClicked)
                    .WithStyle(DefaultStyle)
                    .WithViewAnimation(viewAnimation);
            
            // An action is attached only when its label has text, so a callback given with an
            // empty or null label is dropped.
            if(!string.IsNullOrEmpty(actionLabel))
            {
                config.WithAction(actionLabel, actionCallback);
            }
            
            return config;
        }

        protected readonly ISnackbarService _innerSnackbarService;
        /// <summary>
        /// The factory's creator wraps SnackbarService.Default, so the default instance forwards to
        /// that service.
        /// </summary>
        private static DefaultInstanceFactory<ISimpleSnackbarService> _defaultInstanceFactory = new DefaultInstanceFactory<ISimpleSnackbarService>(() => new SimpleSnackbarService(SnackbarService.Default));
    }
}
