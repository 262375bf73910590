/*
 * Supplies the title, texts, styles, icons and sizes that a home menu tile shows, built from a
 * view model of type T and a shared constants config. The three text slots (status, information
 * and complementary information) are filled lazily. Each getter calls its matching Update method
 * while its backing field is empty, and a subclass override fills the slot through the setters.
 * ResetText clears only the texts, so the next read recomputes them. The accessibility names are
 * put together from the current title and texts.
 */
using System.Collections.Generic;
using NormeZo.Commons;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates
{
    public abstract class HomeMenuBasicItemViewDelegate<T> : IHomeMenuBasicItemViewDelegate where T : HomeMenuItemViewModelBase
    {
        /// <summary>
        /// Exposed read-only through ConstantsConfig, which supplies the default styles, maximum
        /// line counts and item height below.
        /// </summary>
        private readonly HomeDefaultUiConstantsConfig _constants;

        private string _informationText = null;
        private Style _informationTextStyle = null;

        private string _statusText = null;
        private Style _statusTextStyle = null;

        private string _informationsComplementaryText = null;
        private Style _informationsComplementaryTextStyle = null;

        protected HomeMenuBasicItemViewDelegate(T vm, HomeDefaultUiConstantsConfig constants, IHomeMenuItemLabelConverter labelConverter)
        {
            Vm = vm;
            _constants = constants;
            LabelConverter = labelConverter;
        }

        public abstract string Title { get; }
        public virtual Style TitleStyle => ConstantsConfig.TileTitleStyle;

        public HomeDefaultUiConstantsConfig ConstantsConfig => _constants;

        public IHomeMenuItemLabelConverter LabelConverter { get; set; }
        public T Vm { get; }

        /// <summary>
        /// Styles are not cleared here, so after a reset only the text getters trigger the Update
        /// methods again, and the previous styles stay in use.
        /// </summary>
        public virtual void ResetText()
        {
            _informationText = null;
            _statusText = null;
            _informationsComplementaryText = null;
        }

        /// <summary>
        /// The null-or-empty check runs UpdateStatusText on every read until a non-empty text is
        /// stored. With the base no-op, or an override that stores "", the getter keeps calling it
        /// and returns that value.
        /// </summary>
        public string StatusText
        {
            get
            {
                if (string.IsNullOrEmpty(_statusText))
                {
                    UpdateStatusText();
                }

                return _statusText;
            }

            set => _statusText = value;
        }

        /// <summary>
        /// Only null is tested here, independently of the text, and it calls the same Update
        /// method, so reading the style can also replace the status text.
        /// </summary>
        public Style StatusTextStyle
        {
            get
            {
                if (_statusTextStyle == null)
                {
                    UpdateStatusText();
                }

                return _statusTextStyle;
            }

            set => _statusTextStyle = value;
        }

        /// <summary>
        /// Does nothing in the base class, leaving both the status text and its style null. An
        /// override assigns them through the StatusText and StatusTextStyle setters.
        /// </summary>
        public virtual void UpdateStatusText()
        {
            
        }

        public string InformationsText
        {
            get
            {
                if (string.IsNullOrEmpty(_informationText))
                {
                    UpdateInformationsText();
                }

                return _informationText;
            }

            set => _informationText = value;
        }

        public Style InformationsTextStyle
        {
            get
            {
                if (_informationTextStyle == null)
                {
                    UpdateInformationsText();
                }

                return _informationTextStyle;
            }

            set => _informationTextStyle = value;
        }

        public virtual void UpdateInformationsText()
        {
            
        }
        
        public string InformationsComplementaryText
        {
            get
            {
                if (string.IsNullOrEmpty(_informationsComplementaryText))
                {
                    UpdateInformationsComplementaryText();
                }

                return _informationsComplementaryText;
            }

            set => _informationsComplementaryText = value;
        }

        public Style InformationsComplementaryTextStyle
        {
            get
            {
                if (_informationsComplementaryTextStyle == null)
                {
                    UpdateInformationsComplementaryText();
                }

                return _informationsComplementaryTextStyle;
            }

            set => _informationsComplementaryTextStyle = value;
        }

        /// <summary>
        /// Reading this calls all three text getters, so it can run any Update method whose slot is
        /// still empty before joining.
        /// </summary>
        public virtual string AccessibilityName => new List<string>()
        {
            Title,
            StatusText,
            InformationsText,
            InformationsComplementaryText
        }.Join();

        /// <summary>
        /// The base LoadingMessage is null, so the null-conditional call adds a null entry between
        /// the title and the loading resource.
        /// </summary>
        public virtual string LoadingAccessibilityName =>
            new List<string>(){ Title, LoadingMessage?.ToString(), AppResources.Loading }.Join();

        public virtual void UpdateInformationsComplementaryText()
        {
            
        }

        public virtual int InformationsTextMaxLines => ConstantsConfig.InformationTextMaxLines;
        public virtual int InformationsComplementaryTextMaxLines => ConstantsConfig.InformatonComplementaryTextMaxLines;
        public virtual FormattedString LoadingMessage => null;
        public virtual string Icon => null;
        public virtual string DisabledIcon => null;
        /// <summary>
        /// Falls back to DisabledIcon unless a subclass gives a separate icon for a disabled
        /// feature.
        /// </summary>
        public virtual string FeatureDisabledIcon => DisabledIcon;

        /// <summary>
        /// A zero size together with a null Icon is the base default for tiles without an icon.
        /// </summary>
        public virtual double IconWidthRequest => 0;
        public virtual double IconHeightRequest => 0;

        public virtual Style StatusTextDisabledStyle => ConstantsConfig.StatusTextDisabledStyle;
        public virtual Style StatusTextUnavailableStyle => ConstantsConfig.StatusTextUnavailableStyle;

        public virtual string NotifIcon => null;
        public virtual double NotifIconWidthRequest => 0;
        public virtual double NotifIconHeightRequest => 0;

        public virtual double ItemHeight => ConstantsConfig.SmallItemHeight;
    }
}
