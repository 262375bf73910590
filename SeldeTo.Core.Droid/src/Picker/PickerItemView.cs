/*
 * Builds in code the two kinds of row in the Android picker list: a fixed-height section header
 * showing a title, and an item cell whose background and text colours follow the activated,
 * pressed and selected states. Each view is constructed with its style, Initialize then creates
 * the child views, and only after that may Model be assigned. The Model setter posts the text and
 * selection update to the main thread. AddClick forwards taps on the inner container to a
 * callback, and a cell given an autocomplete highlighter wraps the matched ranges of its text in
 * bold tags, which it renders as HTML.
 */
using System;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using SeldeTo.Core.Component.Picker.Styles;
using NormeZo.Utils.Droid;
using Android.Widget;
using Android.Text;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Text.Method;
using Android.Graphics.Drawables;
using Android.Content.Res;
using Android.Util;
using NormeZo.Commons.Droid.Components.ZaltevanNativeListView.Utils;
using SeldeTo.Core.Component.Picker.ListView;
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete;
using System.Threading.Tasks;
using System.Text;
using NormeZo.Utils.Ranges;
using Xamarin.Forms.Platform.Android;

namespace SeldeTo.Core.Droid.Component.Picker
{
    public class PickerSectionView : LinearLayout
    {
        IZaltevanNativeListViewDataSection _model;
        readonly PickerSectionViewStyle _sectionViewStyle;
        RelativeLayout _mainView;
        TextView _textView;
        ZaltevanNativeListViewClickUtils _clickUtils;

        public PickerSectionView(Context context, PickerSectionViewStyle sectionViewStyle) : base(context)
        {
            _sectionViewStyle = sectionViewStyle;
        }

        public IZaltevanNativeListViewDataSection Model
        {
            get => _model;
            set
            {
                _model = value;
                // The update is queued, not run inline, so the title appears on a later
                // main-thread pass; by then Initialize must have created _textView.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    UpdateView();
                });
            }
        }

        public void Initialize()
        {
            Orientation = Orientation.Vertical;
            // These are AbsListView params because the view is a row of a list. The style height
            // is in density-independent units, and the cast to int drops the fraction of the
            // converted pixel value.
            LayoutParameters = new AbsListView.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                (int)PlatformUtils.ConvertValueFromDensityToPixels(_sectionViewStyle.Height)
            );
            this.SetGravity(GravityFlags.Center);
            this.SetBackgroundColor(_sectionViewStyle.BackgroundColor.ToAndroid());

            _mainView = new RelativeLayout(Context);
            // With weight 1 the container takes the whole fixed row height, so borders aligned to
            // its top and bottom sit at the row's edges.
            _mainView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1F);
            _mainView.SetBackgroundColor(_sectionViewStyle.ContainerColor.ToAndroid());
            this.AddView(_mainView);

            // A border strip is added only for a positive width; zero or a negative width adds
            // nothing.
            if (_sectionViewStyle.TopBorderWidth > 0)
            {
                var topBorder = new View(Context);
                var topBorderLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)PlatformUtils.ConvertValueFromDensityToPixels(_sectionViewStyle.TopBorderWidth));
                topBorderLayoutParams.AddRule(LayoutRules.AlignParentTop);
                topBorder.LayoutParameters = topBorderLayoutParams;
                topBorder.SetBackgroundColor(_sectionViewStyle.TopBorderColor.ToAndroid());
                _mainView.AddView(topBorder);
            }

            if (_sectionViewStyle.BottomBorderWidth > 0)
            {
                var bottomBorder = new View(Context);
                var bottomBorderLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)PlatformUtils.ConvertValueFromDensityToPixels(_sectionViewStyle.BottomBorderWidth));
                bottomBorderLayoutParams.AddRule(LayoutRules.AlignParentBottom);
                bottomBorder.LayoutParameters = bottomBorderLayoutParams;
                bottomBorder.SetBackgroundColor(_sectionViewStyle.BottomBorderColor.ToAndroid());
                _mainView.AddView(bottomBorder);
            }

            var labelContainerView = new LinearLayout(Context);
            labelContainerView.Orientation = Orientation.Vertical;
            var labelContainerViewLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            // CenterInParent keeps the label centred between the borders whatever the row height.
            labelContainerViewLayoutParams.AddRule(LayoutRules.CenterInParent);
            _mainView.AddView(labelContainerView, labelContainerViewLayoutParams);

            _textView = new TextView(Context);
            _textView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            _textView.SetPadding(
                (int)PlatformUtils.ConvertValueFromDensityToPixels(_sectionViewStyle.LabelPadding.Left),
                (int)PlatformUtils.ConvertValueFromDensityToPixels(_sectionViewStyle.LabelPadding.Top),
                (int)PlatformUtils.ConvertValueFromDensityToPixels(_sectionViewStyle.LabelPadding.Right),
                (int)PlatformUtils.ConvertValueFromDensityToPixels(_sectionViewStyle.LabelPadding.Bottom)
            );
            _textView.TextSize = (float)_sectionViewStyle.LabelFont.FontSize;
            _textView.Typeface = _sectionViewStyle.LabelFont.ToTypeface();
            // Long titles stay on one line and end in an ellipsis instead of overflowing the
            // fixed-height header.
            _textView.SetMaxLines(1);
            _textView.Ellipsize = TextUtils.TruncateAt.End;
            _textView.SetTextColor(_sectionViewStyle.LabelTextColor.ToAndroid());
            labelContainerView.AddView(_textView);

            _clickUtils = new ZaltevanNativeListViewClickUtils();

            // The max width applies only when it is positive. Convert.ToInt32 rounds the value
            // rather than truncating it.
            if (_sectionViewStyle.ContainerMaxWidth > 0)
            {
                ZaltevanNativeListViewCellViewsUtils.ForceMaxWidthOnTablet(_mainView, Convert.ToInt32(_sectionViewStyle.ContainerMaxWidth));
            }
        }

        public void AddClick(Action clickAction)
        {
            // _clickUtils is created in Initialize, so AddClick needs Initialize to have run. Taps
            // register on _mainView, not on the outer layout.
            _clickUtils.AddClickHandler(_mainView, (sender, e) =>
            {
                clickAction();
            });
        }

        void UpdateView()
        {
            // Model must be non-null when this queued update runs.
            _textView.Text = Model.Title;
        }
    }

    public class PickerViewCell : LinearLayout
    {
        RelativeLayout _mainView;
        TextView _textView;
        ZaltevanNativeListViewClickUtils _clickUtils;
        PickerItemViewModel _model;
        PickerCellViewStyle _cellViewStyle;
        readonly IAutocompleteHighlighter _autocompleteHighlighter;
        /// <summary>
        /// The highlighter is optional; without it the cell shows plain text.
        /// </summary>
        public PickerViewCell(Context context, PickerCellViewStyle cellViewStyle, IAutocompleteHighlighter autocompleteHighlighter = null) : base(context)
        {
            _cellViewStyle = cellViewStyle;
            _autocompleteHighlighter = autocompleteHighlighter;
        }

        public PickerViewCell(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public PickerViewCell(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public PickerViewCell(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PickerItemViewModel Model
        {
            get => _model;
            set
            {
                _model = value;
                // The async lambda awaits UpdateView, which already returns a completed task.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    await UpdateView();
                });
            }
        }

        public void Initialize()
        {
            Orientation = Orientation.Vertical;
            LayoutParameters = new AbsListView.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent
            );
            // The height wraps its content, so the row grows with the label padding, the font size
            // and the separator height.
            this.SetGravity(GravityFlags.CenterHorizontal);
            this.SetBackgroundColor(_cellViewStyle.BackgroundColor.ToAndroid());

            _mainView = new RelativeLayout(Context);
            _mainView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            // A StateListDrawable uses the first entry whose state set matches, so order matters.
            // First comes selected while neither activated nor pressed, then pressed while not
            // activated, then activated, and last the empty set, which catches every other state
            // and gives the normal colour. Activated and pressed share the pressed colour.
            var background = new StateListDrawable();
            background.AddState(new int[] { -global::Android.Resource.Attribute.StateActivated, -global::Android.Resource.Attribute.StatePressed, global::Android.Resource.Attribute.StateSelected }, new Android.Graphics.Drawables.ColorDrawable(_cellViewStyle.ContainerSelectedColor.ToAndroid()));
            background.AddState(new int[] { -global::Android.Resource.Attribute.StateActivated, global::Android.Resource.Attribute.StatePressed }, new Android.Graphics.Drawables.ColorDrawable(_cellViewStyle.ContainerPressedColor.ToAndroid()));
            background.AddState(new int[] { global::Android.Resource.Attribute.StateActivated }, new Android.Graphics.Drawables.ColorDrawable(_cellViewStyle.ContainerPressedColor.ToAndroid()));
            background.AddState(new int[] { }, new Android.Graphics.Drawables.ColorDrawable(_cellViewStyle.ContainerNormalColor.ToAndroid()));
            // The Background setter maps to setBackground, which exists from API 16 (JellyBean);
            // older releases need SetBackgroundDrawable.
            if ((int)Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.JellyBean)
            {
                _mainView.Background = background;
            }
            else
            {
                _mainView.SetBackgroundDrawable(background);
            }
            this.AddView(_mainView);

            var labelContainerView = new LinearLayout(Context);
            labelContainerView.Orientation = Orientation.Vertical;
            _mainView.AddView(labelContainerView);

            _textView = new TextView(Context);
            _textView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            _textView.SetPadding(
                (int)PlatformUtils.ConvertValueFromDensityToPixels(_cellViewStyle.LabelPadding.Left),
                (int)PlatformUtils.ConvertValueFromDensityToPixels(_cellViewStyle.LabelPadding.Top),
                (int)PlatformUtils.ConvertValueFromDensityToPixels(_cellViewStyle.LabelPadding.Right),
                (int)PlatformUtils.ConvertValueFromDensityToPixels(_cellViewStyle.LabelPadding.Bottom)
            );
            _textView.TextSize = (float)_cellViewStyle.LabelFont.FontSize;
            _textView.Typeface = _cellViewStyle.LabelFont.ToTypeface();
            // States and colours are parallel arrays: colour i applies to state set i. They use
            // the same first-match order as the background drawable, so text and background switch
            // together.
            var states = new int[][] {
                new int[] { -global::Android.Resource.Attribute.StateActivated, -global::Android.Resource.Attribute.StatePressed, global::Android.Resource.Attribute.StateSelected },
                new int[]{ -global::Android.Resource.Attribute.StateActivated, global::Android.Resource.Attribute.StatePressed },
                new int[]{ global::Android.Resource.Attribute.StateActivated },
                new int[]{ }
             };
            var colors = new int[] {
                                (int)_cellViewStyle.LabelTextSelectedColor.ToAndroid(),
                                (int)_cellViewStyle.LabelTextPressedColor.ToAndroid(),
                                (int)_cellViewStyle.LabelTextPressedColor.ToAndroid(),
                                (int)_cellViewStyle.LabelTextNormalColor.ToAndroid()
                             };
            _textView.SetTextColor(new ColorStateList(states, colors));
            labelContainerView.AddView(_textView);
            // Add Separator
            var separator = new View(Context);
            // The separator sits under the label inside the label container, and its height comes
            // from the style in density-independent units.
            separator.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)PlatformUtils.ConvertValueFromDensityToPixels(_cellViewStyle.SeparatorHeight));
            separator.SetBackgroundColor(_cellViewStyle.SeparatorColor.ToAndroid());
            labelContainerView.AddView(separator);

            _clickUtils = new ZaltevanNativeListViewClickUtils();

            if (_cellViewStyle.ContainerMaxWidth > 0)
            {
                // This runs only for a positive max width, as in the section header.
                ZaltevanNativeListViewCellViewsUtils.ForceMaxWidthOnTablet(_mainView, Convert.ToInt32(_cellViewStyle.ContainerMaxWidth));
            }
        }

        public void AddClick(Action selected)
        {
            _clickUtils.AddClickHandler(_mainView, (sender, e) =>
            {
                selected();
            });
        }

        /// <summary>
        /// Sets plain or highlighted text, then copies IsSelected onto both the container and the
        /// label. This drives the selected entries of the background drawable and the text colour
        /// list while the row is neither pressed nor activated.
        /// </summary>
        private Task UpdateView()
        {
            if (_autocompleteHighlighter == null)
            {
                _textView.Text = Model.Item;
            }
            else
            {
                // TextFormatted takes the spanned result, so the bold runs survive and are not
                // shown as literal tags.
                _textView.TextFormatted = Highlight(Model.Item);
            }
            _mainView.Selected = Model.IsSelected;
            _textView.Selected = Model.IsSelected;

            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Builds an HTML string by inserting bold tags into a copy of the item at the ranges the
        /// highlighter returns, then parses it into styled text.
        /// </summary>
        private ISpanned Highlight(string item)
        {
            var highlightedItem = _autocompleteHighlighter.GetHighlightRanges(item);
            var stringBuilder = new StringBuilder(item);
            // Holds the length of the tags inserted so far, so that later offsets, which refer to
            // the original string, are shifted past them. For this shift to land correctly, the
            // ranges must come in ascending order and must not overlap.
            var taggedCharacterCount = 0;
            foreach (var range in highlightedItem)
            {
                stringBuilder.Insert(range.Lower + taggedCharacterCount, "<b>");
                taggedCharacterCount += "<b>".Length;
                // Upper marks the first character after the bold run. For "apple" with range 1 to
                // 3, the opening tag at 1 gives "a<b>pple", the count becomes 3, and the closing
                // tag at 3+3=6 gives "a<b>pp</b>le".
                stringBuilder.Insert(range.Upper + taggedCharacterCount, "</b>");
                taggedCharacterCount += "</b>".Length;
            }
            // Html.FromHtml turns the bold tags into style spans for the label.
            return Html.FromHtml(stringBuilder.ToString());
        }
    }
}
