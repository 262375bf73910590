/*
 * Switches a page between its content layout and a loading indicator by cross-fading their
 * opacities. A delegate says whether loading is under way. ManageLoading compares the delegate's
 * answer with the visible state and starts ShowLoading or HideLoading. When a fade ends without
 * being cancelled, its end delegate posts another ManageLoading, so a change that arrived mid-fade
 * is picked up. While loading, touches on the optional gesture view are turned off and an optional
 * label shows a message; without device animations, the end state is applied at once.
 */
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Autofac;
using NormeZo.LoggerFacade;
using NormeZo.Commons.Components;
using System;
using Xamarin.Forms;

namespace prinevio.Sources.Services.Pages
{
    public class ViewLoadingManager
    {
        private const string ANIMATION_KEY = "AnimationKey";
        /// <summary>
        /// Length of one whole cross-fade; each half (fade out, then fade in) takes 300 ms.
        /// </summary>
        private const int FADING_TIME = 600; // in ms

        private static readonly Easing FADE_EASING = Easing.Linear;

        private static readonly ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<ViewLoadingManager>();

        private readonly View _loadingIndicator;
        private readonly View _layout;
        private readonly ZaltevanGestureView _gestureView;
        private readonly Label _viewLoadingLabel;
        private readonly Func<bool> _checkLoadingDelegate;
        private readonly Func<FormattedString> _loadingMessageDelegate;
        private readonly Action _accessibilityDelegate;

        private bool _isLayoutVisible;
        private bool _isIndicatorVisible;

        /// <summary>
        /// True only when the layout is hidden and the indicator is shown. Halfway through
        /// ShowLoading the layout flag is already false but the indicator flag is still false, so
        /// IsLoading stays false until the second half ends.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return !_isLayoutVisible && _isIndicatorVisible;
            }
        }

        /// <summary>
        /// Builds a manager with no gesture view, label, message or accessibility delegate.
        /// </summary>
        public ViewLoadingManager(View loadingIndicator, View layout, Func<bool> checkLoadingDelegate) : this(loadingIndicator, layout, null, checkLoadingDelegate) { }

        public ViewLoadingManager(View loadingIndicator, View layout, ZaltevanGestureView gestureView, Func<bool> checkLoadingDelegate, Label viewLoadingLabel = null, Func<FormattedString> loadingMessageDelegate = null, Action accessibilityDelegate = null)
        {
            _loadingIndicator = loadingIndicator;
            _layout = layout;
            _gestureView = gestureView;
            _checkLoadingDelegate = checkLoadingDelegate;
            _viewLoadingLabel = viewLoadingLabel;
            _loadingMessageDelegate = loadingMessageDelegate;
            _accessibilityDelegate = accessibilityDelegate;

            // Init
            _isLayoutVisible = Math.Abs(_layout.Opacity - 1) < Double.Epsilon;
            // Both flags come from the same opacity test, so IsLoading is false at start whatever
            // the opacity. The first ManageLoading below then shows the loader if the delegate
            // already reports loading.
            _isIndicatorVisible = Math.Abs(_layout.Opacity - 1) < Double.Epsilon;
            ManageLoading();
        }

        public void ManageLoading()
        {
            // The check and the start of the animation run inside MainThread.Invoke, since they
            // touch view opacity.
            MainThread.Invoke(() =>
            {
                //dont do anything if animation is running or loading status didn't change
                if (!_layout.AnimationIsRunning(ANIMATION_KEY) && IsLoading != _checkLoadingDelegate.Invoke())
                {
                    try
                    {
                        if (_checkLoadingDelegate.Invoke())
                        {
                            ShowLoading();
                        }
                        else
                        {
                            HideLoading();
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors are logged and swallowed, leaving the flags and opacities as they
                        // were.
                        Logger.Error("ViewLoadingManager->ChangeLoading : cannot change loading : {0}", e.Message, e);
                    }
                }
            });
        }

        /// <summary>
        /// Touch is turned off and the message shown before the fade begins, so input is blocked
        /// for the whole transition.
        /// </summary>
        private void ShowLoading()
        {
            if (_gestureView != null)
            {
                _gestureView.IsTouchEnabled = false;
            }

            AddLoadingMessage();

            if (_accessibilityDelegate != null)
            {
                _accessibilityDelegate.Invoke();
            }

            if (CrossDeviceService.DeviceInfo.GetHasAnimationEnabled())
            {
                // The layout fades from 1 to 0 over the first half of the 600 ms animation, then
                // the indicator fades from 0 to 1 over the second half. Frames run every 16 ms.
                // The finished callback receives the cancelled flag as c.
                new Animation {
                    {0, 0.5, new Animation(v => _layout.Opacity = v, 1, 0, FADE_EASING, () =>
                        {
                            _layout.Opacity = 0;
                            _isLayoutVisible = false;
                        })
                    },
                    {0.5, 1, new Animation(v => _loadingIndicator.Opacity = v, 0, 1, FADE_EASING, () =>
                        {
                            _loadingIndicator.Opacity = 1;
                            _isIndicatorVisible = true;
                        })
                    }
                }.Commit(_layout, ANIMATION_KEY, 16, FADING_TIME, null,
                    (v, c) =>
                    {
                        // Cancelled => Do nothing but set loading status
                        ShowLoadingEndDelegate(c);
                    }
                );
            }
            else
            {
                ShowLoadingEndDelegate();
            }
        }

        /// <summary>
        /// Forces the full loading state whether the fade completed, was cancelled or was skipped,
        /// so the flags stay right even if not every sub-animation callback ran.
        /// </summary>
        private void ShowLoadingEndDelegate(bool isCanceled = false)
        {
            _layout.Opacity = 0;
            _isLayoutVisible = false;
            _loadingIndicator.Opacity = 1;
            _isIndicatorVisible = true;

            if (!isCanceled)
            {
                // A follow-up check is posted only after an uncancelled or skipped fade, to apply
                // any loading change that came in meanwhile.
                Device.BeginInvokeOnMainThread(() => ManageLoading());
            }
        }

        /// <summary>
        /// Mirror of ShowLoading: the indicator fades out over the first half, then the layout
        /// fades back in over the second.
        /// </summary>
        private void HideLoading()
        {
            if (CrossDeviceService.DeviceInfo.GetHasAnimationEnabled())
            {
                new Animation {
                    {0, 0.5, new Animation(v => _loadingIndicator.Opacity = v, 1, 0, FADE_EASING, () =>
                        {
                            _loadingIndicator.Opacity = 0;
                            _isIndicatorVisible = false;
                        })
                    },
                    {0.5, 1, new Animation(v => _layout.Opacity = v, 0, 1, FADE_EASING, () =>
                        {
                            _layout.Opacity = 1;
                            _isLayoutVisible = true;
                        })
                    }
                }.Commit(_layout, ANIMATION_KEY, 16, FADING_TIME, null,
                    (v, c) =>
                    {
                        // Cancelled => Do nothing but set loading status
                        HideLoadingEndDelegate(c);
                    }
                );
            }
            else
            {
                HideLoadingEndDelegate();
            }
        }

        /// <summary>
        /// Restores the content view, then hides the message and turns touch back on, in the
        /// reverse order of ShowLoading.
        /// </summary>
        private void HideLoadingEndDelegate(bool isCanceled = false)
        {
            _loadingIndicator.Opacity = 0;
            _isIndicatorVisible = false;
            _layout.Opacity = 1;
            _isLayoutVisible = true;

            RemoveLoadingMessage();

            if (_accessibilityDelegate != null)
            {
                _accessibilityDelegate.Invoke();
            }

            if (_gestureView != null)
            {
                _gestureView.IsTouchEnabled = true;
            }

            if (!isCanceled)
            {
                // As in ShowLoadingEndDelegate, a cancelled fade posts no follow-up check.
                Device.BeginInvokeOnMainThread(() => ManageLoading());
            }
        }

        private void AddLoadingMessage()
        {
            if (_loadingMessageDelegate != null && _viewLoadingLabel != null)
            {
                var loadingText = _loadingMessageDelegate.Invoke();
                // A null message, or one whose text is empty or only whitespace, leaves the label
                // untouched and hidden.
                if (loadingText != null && !string.IsNullOrWhiteSpace(loadingText.ToString()))
                {
                    _viewLoadingLabel.FormattedText = loadingText;
                    _viewLoadingLabel.IsVisible = true;
                }
            }
        }

        private void RemoveLoadingMessage()
        {
            if (_viewLoadingLabel != null)
            {
                _viewLoadingLabel.IsVisible = false;
                // Clearing the text means the next AddLoadingMessage always sets a fresh message.
                _viewLoadingLabel.FormattedText = null;
            }
        }
    }

}
