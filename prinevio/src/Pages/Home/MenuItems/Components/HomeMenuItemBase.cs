/*
 * Builds a home menu tile that binds to a view model and a view delegate and repaints its parts
 * through abstract Refresh hooks that subclasses implement. Assigning either Vm (usually through
 * BindingContext) or ViewDelegate runs Init once the other one is also set, so the two can arrive
 * in any order. Init applies border and height settings and starts a Refresh. Refresh waits in a
 * background task before it calls the hooks through MainThread.Invoke, and it sets IsUpdatingView
 * around that wait so subclasses can show loading. An "allChangedKey" notification from the view
 * model refreshes everything, and the Ui properties turn the view model's service flags into the
 * text, style, icon and command to show.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using NormeZo.Commons.Components;
using NormeZo.CrossDevice;
using NormeZo.LoggerFacade;
using Xamarin.Forms;

using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Constants;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Extensions.Types;
using prinevio.Sources.Res;
using System.Windows.Input;

namespace prinevio.Sources.Pages.Home.MenuItems.Components
{
    public abstract class HomeMenuItemBase : ZaltevanStackLayout, IDisposable
    {
        /// <summary>
        /// Delay in milliseconds before Refresh calls the hooks, so a non-quiet refresh keeps
        /// IsUpdatingView true for at least this long.
        /// </summary>
        private const int UPDATE_MIN_DURATION = 1000;

        private static ILogger Logger = Log.ForContext<HomeMenuItemBase>();

        /// <summary>
        /// Backing field for IsUpdatingView; OnUpdatingView is called only when the value actually
        /// changes.
        /// </summary>
        private bool _isUpdatingView = false;
        /// <summary>
        /// Task started by the last Refresh. While it is still running, every later Refresh call
        /// returns at once, so requests made during the delay are dropped and not queued.
        /// </summary>
        private Task _updateScreenTask = null;

        private IHomeMenuItemViewModel _vm = null;
        private IHomeMenuBasicItemViewDelegate _viewDelegate = null;
        private bool _disposed = false;

        protected HomeMenuItemBase()
        {
        }

        #region Init

        /// <summary>
        /// Called by Refresh in this order: background, texts, icons, notif, commands, then the
        /// accessibility name.
        /// </summary>
        protected abstract void RefreshBackground();
        protected abstract void RefreshTexts();
        protected abstract void RefreshIcons();
        protected abstract void RefreshNotif();
        protected abstract void RefreshCommands();
        protected abstract void RefreshAccessibilityName();

        /// <summary>
        /// Does nothing until both the delegate and the view model are set. It can run again each
        /// time either one is replaced by a new non-null value, and each run ends with a full
        /// Refresh.
        /// </summary>
        protected virtual void Init()
        {
            if (ViewDelegate != null && Vm != null)
            {
                BorderColor = ViewDelegate.ConstantsConfig.ItemBorderColor;
                BorderRadius = ViewDelegate.ConstantsConfig.ItemBorderRadius;
                BorderWidth = ViewDelegate.ConstantsConfig.ItemBorderWidth;
                Padding = ViewDelegate.ConstantsConfig.ItemPadding;
                // The same height is used as both the requested and the minimum height, so the
                // tile keeps the delegate's height.
                HeightRequest = ViewDelegate.ItemHeight;
                MinimumHeightRequest = ViewDelegate.ItemHeight;

                Refresh();
            }
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed path detaches the view model handler; the flag makes repeated calls do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_vm != null)
                    {
                        _vm.PropertyChanged -= OnVmPropertyChanged;
                    }
                }

                _disposed = true;
            }
        }
        #endregion

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // A null context leaves the current Vm in place. The direct cast throws
            // InvalidCastException if the context is not an IHomeMenuItemViewModel.
            if (BindingContext != null)
            {
                Vm = (IHomeMenuItemViewModel)BindingContext;
            }
        }

        #region private

        protected abstract void OnUpdatingView(bool updating);
        #endregion

        #region public

        public IHomeMenuBasicItemViewDelegate ViewDelegate
        {
            get { return _viewDelegate; }
            set
            {
                // Assigning the same instance again does not re-run Init; assigning null only
                // clears the field.
                if (_viewDelegate == value)
                {
                    return;
                }
                _viewDelegate = value;
                if (Vm != null && ViewDelegate != null)
                {
                    Init();
                }
            }
        }

        public virtual IHomeMenuItemViewModel Vm
        {
            get { return _vm; }
            set
            {
                // A null view model is logged and ignored, so the previous view model stays bound
                // and subscribed.
                if (value == null)
                {
                    Logger.Warn("HomeMenuItemBase->Vm : Trying to set a null VM. skip");
                    return;
                }
                else if (_vm == value)
                {
                    return;
                }

                if (_vm != null)
                {
                    // Detach from the old view model first, so that its later notifications cannot
                    // refresh this tile.
                    _vm.PropertyChanged -= OnVmPropertyChanged;
                }

                _vm = value;

                if (Vm != null)
                {
                    if (ViewDelegate != null)
                    {
                        // Init runs before the handler is attached, so the first Refresh does not
                        // depend on a notification.
                        Init();
                    }

                    Vm.PropertyChanged += OnVmPropertyChanged;
                }
            }
        }

        public bool IsUpdatingView
        {
            get { return _isUpdatingView; }
            set
            {
                if (_isUpdatingView != value)
                {
                    _isUpdatingView = value;
                    OnUpdatingView(value);
                }
            }
        }

        protected virtual void OnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only this property name triggers a refresh, and it refreshes every part with the
            // default flags; other names are left to overrides.
            if (e.PropertyName.Equals("allChangedKey"))
            {
                Refresh();
            }
        }

        // https://stackoverflow.com/a/23721181 (Run a task after a fixed amount of time at least)
        public void Refresh(
            bool texts = true,
            bool icons = true,
            bool commands = true,
            bool quiet = false,
            bool notif = true,
            bool background = true
        )
        {
            // Returns when either dependency is missing or an earlier refresh is still pending.
            if (Vm == null || ViewDelegate == null ||
                (_updateScreenTask != null && !_updateScreenTask.IsCompleted))
                return;

            // On initie un delai mini
            _updateScreenTask = Task.Run(async () =>
            {
                MainThread.Invoke(() =>
                {
                    // A quiet refresh repaints without switching the loading state.
                    if (!quiet)
                        IsUpdatingView = true;
                });
                await Task.Delay(UPDATE_MIN_DURATION);

                MainThread.Invoke(() =>
                {
                    if (background)
                    {
                        RefreshBackground();
                    }
                    if (texts)
                    {
                        // The delegate is reset just before the texts hook, and only when texts
                        // are requested.
                        ViewDelegate.ResetText();
                        RefreshTexts();
                    }
                    if (icons)
                    {
                        RefreshIcons();
                    }
                    if (notif)
                    {
                        RefreshNotif();
                    }
                    if (commands)
                    {
                        RefreshCommands();
                    }
                    // The accessibility name is recomputed only with texts, icons or notif; a
                    // refresh limited to background or commands leaves it unchanged.
                    if (texts || icons || notif)
                    {
                        RefreshAccessibilityName();
                    }

                    if (!quiet)
                        IsUpdatingView = false;
                });
            });
        }

        #endregion

        #region ui

        public virtual string UiTitle => ViewDelegate.Title;
        public virtual Style UiTitleStyle => ViewDelegate.TitleStyle;

        /// <summary>
        /// Shows loading while the view model loads or while a non-quiet Refresh is pending.
        /// </summary>
        public virtual bool UiIsLoading => Vm.IsLoading || IsUpdatingView;
        public virtual FormattedString UiLoadingMessage => !Vm.IsLoading ? null : ViewDelegate.LoadingMessage;

        /// <summary>
        /// Three cases: available and open gives the delegate's text, available but closed gives
        /// HomeServiceDisabled, and not available gives HomeServiceUnavailable whatever the open
        /// flag says.
        /// </summary>
        public virtual string UiStatusText => Vm.IsServiceAvailable && Vm.IsServiceOpen ? ViewDelegate.StatusText :
            (Vm.IsServiceAvailable && !Vm.IsServiceOpen) ? AppResources.HomeServiceDisabled : AppResources.HomeServiceUnavailable;
        public virtual Style UiStatusTextStyle => Vm.IsServiceAvailable && Vm.IsServiceOpen ? ViewDelegate.StatusTextStyle :
            (Vm.IsServiceAvailable && !Vm.IsServiceOpen) ? ViewDelegate.StatusTextDisabledStyle : ViewDelegate.StatusTextUnavailableStyle;

        /// <summary>
        /// The information texts and styles exist only when the service is both available and open;
        /// otherwise they are null.
        /// </summary>
        public virtual string UiInformationsText => Vm.IsServiceAvailable && Vm.IsServiceOpen ? ViewDelegate.InformationsText : null;
        public virtual Style UiInformationsTextStyle => Vm.IsServiceAvailable && Vm.IsServiceOpen ? ViewDelegate.InformationsTextStyle : null;
        public virtual string UiInformationsComplementaryText => Vm.IsServiceAvailable && Vm.IsServiceOpen ? ViewDelegate.InformationsComplementaryText : null;
        public virtual Style UiInformationsComplementaryTextStyle => Vm.IsServiceAvailable && Vm.IsServiceOpen ? ViewDelegate.InformationsComplementaryTextStyle : null;

        /// <summary>
        /// A disabled primary feature wins over the service state. With the feature enabled, an
        /// unavailable or closed service shows DisabledIcon.
        /// </summary>
        public virtual string UiIcon => !Vm.IsPrimaryFeatureEnabled ? ViewDelegate.FeatureDisabledIcon :
            Vm.IsServiceAvailable && Vm.IsServiceOpen ? ViewDelegate.Icon : ViewDelegate.DisabledIcon;
        public virtual double UiIconWidthRequest => ViewDelegate.IconWidthRequest;
        public virtual double UiIconHeightRequest => ViewDelegate.IconHeightRequest;

        /// <summary>
        /// Checked in priority order: feature disabled, then service unavailable, then service
        /// closed, and only then the normal command.
        /// </summary>
        public virtual ICommand UiPrimaryCommand => !Vm.IsPrimaryFeatureEnabled ? Vm.FeatureDisabledCommand :
            !Vm.IsServiceAvailable ? Vm.ServiceUnavailableCommand :
            !Vm.IsServiceOpen ? Vm.ServiceDisabledCommand :
            Vm.Command;

        #endregion

        #region Utils

        public virtual void SetLabelStyle(Label label, Style style)
        {
            label.Style = style;
            // The text color comes from the style, or from the Label default when the style does
            // not set it.
            var textColor = (Color)style.GetPropertyValueOrDefault(Label.TextColorProperty, Label.TextColorProperty.DefaultValue);
            // A disabled primary feature replaces the style's color with the fixed disabled color.
            label.TextColor = Vm.IsPrimaryFeatureEnabled ? textColor : HomeDefaultConstants.HOME_ITEM_FEATURE_DISABLED_TEXT_COLOR;
        }

        public virtual void SetBackgroundColor(params VisualElement[] views)
        {
            var bgColor = Vm.IsPrimaryFeatureEnabled ? UIConstants.BACKGROUND_COLOR : HomeDefaultConstants.HOME_ITEM_FEATURE_DISABLED_BACKGROUND_COLOR;
            foreach (var view in views)
            {
                view.BackgroundColor = bgColor;

                // Gesture views also get their normal and pressed colors, so touch feedback
                // matches the background that was just set.
                if (view is ZaltevanGestureView gView)
                {
                    gView.NormalItemColor = bgColor;
                    gView.SelectedItemColor = ViewDelegate.ConstantsConfig.ItemSelectedColor;
                }
            }
        }

        #endregion
    }
}
