/*
 * Wraps a basic menu item view delegate and adds an action line and optional secondary action
 * members. Almost every title, icon, status and information member forwards to the wrapped
 * delegate, and these members are virtual so a subclass can replace individual ones. The action
 * text and style are filled lazily: reading either while it is unset calls UpdateActionText, which
 * a subclass overrides to assign them through the setters. Accessibility names are built by
 * joining the wrapped delegate's values with the action or secondary action text.
 */
using System.Collections.Generic;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates
{
    /// <summary>
    /// T is the view model type that Vm casts the wrapped delegate's model to.
    /// </summary>
    public abstract class HomeMenuItemWithActionsViewDelegate<T> : IHomeMenuItemWithActionsViewDelegate where T : HomeMenuItemViewModelBase
    {
        public IHomeMenuBasicItemViewDelegate BasicViewDelegate { get; }

        private string _actionText;
        private Style _actionTextStyle;

        /// <summary>
        /// Null when the wrapped delegate is not a HomeMenuBasicItemViewDelegate of the same T, or
        /// when its own Vm is null.
        /// </summary>
        public T Vm => (BasicViewDelegate as HomeMenuBasicItemViewDelegate<T>)?.Vm;

        protected HomeMenuItemWithActionsViewDelegate(IHomeMenuBasicItemViewDelegate basicViewDelegate)
        {
            BasicViewDelegate = basicViewDelegate;
        }

        /// <summary>
        /// Clears the wrapped delegate's texts and the cached action text, so the next ActionText
        /// read recomputes it; the action style keeps its current value.
        /// </summary>
        public void ResetText()
        {
            BasicViewDelegate.ResetText();
            _actionText = null;
        }

        public virtual IHomeMenuItemLabelConverter LabelConverter
        {
            get { return BasicViewDelegate.LabelConverter; }
            set { BasicViewDelegate.LabelConverter = value; }
        }

        public HomeDefaultUiConstantsConfig ConstantsConfig => BasicViewDelegate.ConstantsConfig;

        public virtual double ItemHeight => BasicViewDelegate.ItemHeight;

        /// <summary>
        /// Secondary action defaults are hidden, with no texts or icons and zero sizes; a subclass
        /// that shows a secondary action overrides these together.
        /// </summary>
        public virtual bool IsVisibleSecondaryAction  => false;

        /// <summary>
        /// The base version assigns nothing, so without an override ActionText and ActionTextStyle
        /// stay null and every read calls this method again.
        /// </summary>
        public virtual void UpdateActionText()
        {
        }

        public virtual void UpdateInformationsText()
        {
            BasicViewDelegate.UpdateInformationsText();
        }

        public virtual void UpdateStatusText()
        {
            BasicViewDelegate.UpdateStatusText();
        }

        public virtual void UpdateInformationsComplementaryText()
        {
            BasicViewDelegate.UpdateInformationsComplementaryText();
        }

        public string ActionText
        {
            get
            {
                // An empty string also counts as unset, so an override that assigns "" is called
                // again on every read.
                if (string.IsNullOrEmpty(_actionText))
                {
                    UpdateActionText();
                }

                return _actionText;
            }
            set { _actionText = value; }
        }

        public Style ActionTextStyle
        {
            get
            {
                // The style is checked only for null, and its lazy update uses the same method as
                // the text, so one call can fill both.
                if (_actionTextStyle == null)
                {
                    UpdateActionText();
                }

                return _actionTextStyle;
            }
            set { _actionTextStyle = value; }
        }

        public virtual Style StatusTextDisabledStyle => ConstantsConfig.StatusTextDisabledStyle;

        public virtual Style StatusTextUnavailableStyle => ConstantsConfig.StatusTextUnavailableStyle;

        public virtual string SecondaryActionText => null;

        public virtual string SecondaryActionIcon => null;

        public virtual double SecondaryActionIconWidthRequest => 0;

        public virtual double SecondaryActionIconHeightRequest => 0;

        public virtual string SecondaryActionNotifIcon => null;

        public virtual double SecondaryActionNotifIconWidthRequest => 0;

        public virtual double SecondaryActionNotifIconHeightRequest => 0;

        public virtual string DisabledSecondaryActionIcon => null;

        public virtual double DisabledSecondaryActionIconWidthRequest => 0;

        public virtual double DisabledSecondaryActionIconHeightRequest => 0;

        public virtual string Title => BasicViewDelegate.Title;

        public virtual Style TitleStyle => BasicViewDelegate.TitleStyle;

        public virtual string Icon => BasicViewDelegate.Icon;

        public virtual string DisabledIcon => BasicViewDelegate.DisabledIcon;

        public virtual string FeatureDisabledIcon => BasicViewDelegate.DisabledIcon;

        public virtual double IconWidthRequest => BasicViewDelegate.IconWidthRequest;

        public virtual double IconHeightRequest => BasicViewDelegate.IconHeightRequest;

        /// <summary>
        /// The setters write through to the wrapped delegate, so a value set here is also what the
        /// basic delegate reports.
        /// </summary>
        public virtual string StatusText
        {
            get { return BasicViewDelegate.StatusText; }
            set { BasicViewDelegate.StatusText = value; }
        }

        public virtual Style StatusTextStyle
        {
            get { return BasicViewDelegate.StatusTextStyle; }
            set { BasicViewDelegate.StatusTextStyle = value; }
        }

        public virtual string InformationsText
        {
            get { return BasicViewDelegate.InformationsText; }
            set { BasicViewDelegate.InformationsText = value; }
        }

        public virtual Style InformationsTextStyle
        {
            get { return BasicViewDelegate.InformationsTextStyle; }
            set { BasicViewDelegate.InformationsTextStyle = value; }
        }

        public virtual string InformationsComplementaryText
        {
            get { return BasicViewDelegate.InformationsComplementaryText; }
            set { BasicViewDelegate.InformationsComplementaryText = value; }
        }

        public virtual Style InformationsComplementaryTextStyle
        {
            get { return BasicViewDelegate.InformationsComplementaryTextStyle; }
            set { BasicViewDelegate.InformationsComplementaryTextStyle = value; }
        }

        /// <summary>
        /// Reading ActionText here can trigger UpdateActionText if the action text is still unset.
        /// </summary>
        public virtual string AccessibilityName => new List<string> { BasicViewDelegate.AccessibilityName, ActionText }.Join();

        public virtual string LoadingAccessibilityName => BasicViewDelegate.LoadingAccessibilityName;

        public virtual string SecondaryAccessibilityName => new List<string> { Title, SecondaryActionText }.Join();

        /// <summary>
        /// Pairs the secondary action text with the Loading resource string; in the base class that
        /// text is null.
        /// </summary>
        public virtual string SecondaryLoadingAccessibilityName => new List<string> { SecondaryActionText, Res.AppResources.Loading }.Join();

        public virtual int InformationsTextMaxLines => BasicViewDelegate.InformationsTextMaxLines;

        public virtual int InformationsComplementaryTextMaxLines => BasicViewDelegate.InformationsComplementaryTextMaxLines;

        public virtual FormattedString LoadingMessage => BasicViewDelegate.LoadingMessage;

        public virtual string NotifIcon => BasicViewDelegate.NotifIcon;

        public virtual double NotifIconWidthRequest => BasicViewDelegate.NotifIconWidthRequest;

        public virtual double NotifIconHeightRequest => BasicViewDelegate.NotifIconHeightRequest;
    }
}
