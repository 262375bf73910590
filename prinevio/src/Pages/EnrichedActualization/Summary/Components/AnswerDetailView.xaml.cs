/*
 * Displays one answer as a title, a detail text and a date, each label hidden when its text is
 * null or whitespace, and places a small tag image that marks a pre-filled answer. Title,
 * DetailText and the three flags all rerun UpdatePreloadedTags, which picks whether the title tag,
 * the details tag or the date image carries the tag, and asks GetIconSource which image name to
 * use. DateText only fills the date label and shows or hides the date row. Every property binds
 * two-way by default, and each rerun reads the current values of all the properties rather than
 * the one that changed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using prinevio.Sources.Pages.Constants;

using NormeZo.Commons.Components;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components {
    /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Docs" />
    public partial class AnswerDetailView : ZaltevanStackLayout {
        #region Public properties

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='Title']/Docs" />
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            propertyName: nameof(Title),
            returnType: typeof(string),
            declaringType: typeof(AnswerDetailView),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => {
                // The callback is static and shared by every instance, so the bindable is cast
                // back to the view whose property changed before its labels can be reached.
                var _this = (AnswerDetailView)bindable;
                var value = (string)newValue;

                _this.TitleLabel.Text = value;
                // A null, empty or whitespace-only title hides the label, so an unset title takes
                // no space in the layout.
                _this.TitleLabel.IsVisible = !string.IsNullOrWhiteSpace(value);
                // Where the tag goes depends on whether Title is empty, so placement is recomputed
                // after every title change.
                _this.UpdatePreloadedTags();
            }
        );
        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='DetailText']/Docs" />
        public static readonly BindableProperty DetailTextProperty = BindableProperty.Create(
            propertyName: nameof(DetailText),
            returnType: typeof(string),
            declaringType: typeof(AnswerDetailView),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => {
                var _this = (AnswerDetailView)bindable;
                var value = (string)newValue;

                _this.DetailsLabel.Text = value;
                // Same rule as the title: a details text of only spaces hides the label.
                _this.DetailsLabel.IsVisible = !string.IsNullOrWhiteSpace(value);
                // Recomputed because an empty detail sends the tag past the details row down to
                // the date image.
                _this.UpdatePreloadedTags();
            }
        );
        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='DateText']/Docs" />
        public static readonly BindableProperty DateTextProperty = BindableProperty.Create(
            propertyName: nameof(DateText),
            returnType: typeof(string),
            declaringType: typeof(AnswerDetailView),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) => {
                // This uses propertyChanging, which runs before the new value is stored, so
                // reading DateText here would still give the old text; newValue carries the
                // incoming one.
                var _this = (AnswerDetailView)bindable;
                var value = (string)newValue;

                _this.DateLabel.Text = value;
                // The whole date row, not just its label, is hidden for a missing date. Date
                // changes never move the tag, so UpdatePreloadedTags is not called here.
                _this.DatesContainer.IsVisible = !string.IsNullOrWhiteSpace(value);
            }
        );

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='IsPreloaded']/Docs" />
        public static readonly BindableProperty IsPreloadedProperty = BindableProperty.Create(
            propertyName: nameof(IsPreloaded),
            returnType: typeof(bool),
            declaringType: typeof(AnswerDetailView),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
                ((AnswerDetailView)bindable).UpdatePreloadedTags()
        );

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='IsContested']/Docs" />
        public static readonly BindableProperty IsContestedProperty = BindableProperty.Create(
            propertyName: nameof(IsContested),
            returnType: typeof(bool),
            declaringType: typeof(AnswerDetailView),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
                ((AnswerDetailView)bindable).UpdatePreloadedTags()
        );

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='IsMaleTag']/Docs" />
        public static readonly BindableProperty IsMaleTagProperty = BindableProperty.Create(
            propertyName: nameof(IsMaleTag),
            returnType: typeof(bool),
            declaringType: typeof(AnswerDetailView),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
                ((AnswerDetailView)bindable).UpdatePreloadedTags()
        );

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='Title']/Docs" />
        public string Title {
            // SetValue stores the value and, when it differs from the current one, runs the change
            // callback above that updates the labels and tags.
            set => SetValue(TitleProperty, value);
            get => (string)GetValue(TitleProperty);
        }

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='DetailText']/Docs" />
        public string DetailText {
            set => SetValue(DetailTextProperty, value);
            get => (string)GetValue(DetailTextProperty);
        }

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='DateText']/Docs" />
        public string DateText {
            set => SetValue(DateTextProperty, value);
            get => (string)GetValue(DateTextProperty);
        }

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='IsPreloaded']/Docs" />
        public bool IsPreloaded {
            set => SetValue(IsPreloadedProperty, value);
            get => (bool)GetValue(IsPreloadedProperty);
        }

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='IsContested']/Docs" />
        public bool IsContested {
            set => SetValue(IsContestedProperty, value);
            get => (bool)GetValue(IsContestedProperty);
        }

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='IsMaleTag']/Docs" />
        public bool IsMaleTag {
            set => SetValue(IsMaleTagProperty, value);
            get => (bool)GetValue(IsMaleTagProperty);
        }
        #endregion Public properties

        #region Construction

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Docs" />
        public AnswerDetailView() {
            // Creates the named labels, images and date container from the XAML; the property
            // callbacks write straight into these elements.
            InitializeComponent();
        }

        #endregion Construction

        #region Private methods

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='UpdatePreloadedTags']/Docs" />
        private void UpdatePreloadedTags() {
            // With a pre-filled answer and no title to hold the tag, the tag moves down to the
            // next row that has content: the details row if it has text, otherwise the date image.
            if (IsPreloaded && string.IsNullOrEmpty(Title)) {
                if (string.IsNullOrEmpty(DetailText)) {
                    DetailsPreloadedTag.IsVisible = false;
                    // With neither title nor details, the date image itself shows the tag in place
                    // of the calendar icon; for example IsPreloaded true, Title and DetailText
                    // null and IsContested false put "dac_preloaded_tag" on the date row.
                    DateImage.Source = GetIconSource();
                } else {
                    DetailsPreloadedTag.IsVisible = true;
                    // The details tag takes the same icon as the title tag would, chosen by the
                    // contested and male flags.
                    DetailsPreloadedTag.Source = GetIconSource();
                    // The date image is reset to the calendar because an earlier call, made while
                    // DetailText was still empty, may have put the tag there.
                    DateImage.Source = UIConstants.ENRICHED_ACTUALIZATION_PERIOD_CALENDAR_ICON;
                }
            } else {
                // When there is a title, or the answer is not pre-filled, the details tag stays
                // hidden and the date row shows its calendar icon, so that only the title row can
                // show one.
                DetailsPreloadedTag.IsVisible = false;
                // Reset for the same reason as in the details branch, since a previous call may
                // have left the tag on the date image.
                DateImage.Source = UIConstants.ENRICHED_ACTUALIZATION_PERIOD_CALENDAR_ICON;
                // Visible only for a pre-filled answer; when a title is present this is the single
                // row that carries the tag.
                TitlePreloadedTag.IsVisible = IsPreloaded;
                // The source is set even when the tag is hidden, so the image already matches the
                // flags at this point.
                TitlePreloadedTag.Source = GetIconSource();
            }
        }

        /// <include file="Documentation/Pages/EnrichedActualization/Summary/Components/AnswerDetailView.xaml.xml" path="Type[@FullName='prinevio.Sources.Pages.EnrichedActualization.Summary.Components.AnswerDetailView']/Member[@MemberName='GetIconSource']/Docs" />
        private string GetIconSource() {
            // Contested answers get a contested image, split by IsMaleTag; for example IsContested
            // true and IsMaleTag true give "dac_preloaded_contested_male_tag", and IsMaleTag false
            // gives "dac_preloaded_contested_tag".
            if (IsContested) {
                return IsMaleTag ? "dac_preloaded_contested_male_tag" : "dac_preloaded_contested_tag";
            } else {
                // Any answer that is not contested gets the plain tag, whatever IsMaleTag holds,
                // so flipping IsMaleTag alone changes nothing visible here.
                return "dac_preloaded_tag";
            }
        }
        #endregion Private methods
    }
}
