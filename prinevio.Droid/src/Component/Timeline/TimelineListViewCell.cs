/*
 * Native timeline row that draws one TimelineCellViewData as a bordered card with a date block and
 * a title and subtitle block. Initialize must run after the layout is inflated, because it looks
 * up child views and creates the click helper that AddClick uses. Setting Model refreshes the
 * texts, icon and colors. Read entries get dark backgrounds and the read title font; unread
 * entries use the model's date color and the unread font. Backgrounds react to pressed, selected
 * and activated states, through a ColorStateList from Lollipop on and a StateListDrawable on
 * earlier versions.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Widget;
using prinevio.Droid;
using prinevio.Sources.Pages.Component.Timeline.Data;
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using NormeZo.Commons.Droid.Components.ZaltevanNativeListView.Utils;
using NormeZo.Commons.Extensions;
using NormeZo.LoggerFacade;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using RelativeLayout = Android.Widget.RelativeLayout;

namespace prinevio.Droid.Sources.Component.Timeline
{
    public class TimelineListViewCell : LinearLayout
    {
        private readonly ILogger Logger = Log.ForContext<TimelineListViewCell>();

        private TimelineCellViewData _model;

        private ZaltevanNativeListViewClickUtils _clickUtils;

        public TimelineListViewCell(Context context) : base(context)
        {
        }

        public TimelineListViewCell(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public TimelineListViewCell(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        public TimelineListViewCell(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void Initialize()
        {
            _clickUtils = new ZaltevanNativeListViewClickUtils();

            SetBackgroundColor(UIConstants.TIMELINE_BACKGROUND_COLOR.ToAndroid());

            // The right border is tinted and sized to OnePixel density-independent units, scaled
            // by screen density and truncated to whole pixels.
            FindViewById<LinearLayout>(Resource.Id.timeline_cell_border_right).SetBackgroundColor(UIConstants
                .TIMELINE_CARD_BORDER_COLOR.ToAndroid());
            FindViewById<LinearLayout>(Resource.Id.timeline_cell_border_right).LayoutParameters.Width =
                (int) (Resources.DisplayMetrics.Density * UIConstants.OnePixel);

            InitMainView();
            InitSubTitleTextView();
            InitDateTextView();

            // MAX_WIDTH_TABLET is rounded to an int by Convert.ToInt32 before it is passed on.
            ZaltevanNativeListViewCellViewsUtils.ForceMaxWidthOnTablet(FindViewById<RelativeLayout>(Resource.Id.mainLayout),
                Convert.ToInt32(UIConstants.MAX_WIDTH_TABLET));
        }

        /// <summary>
        /// SetCornerRadii takes x/y pairs for the top-left, top-right, bottom-right and bottom-left
        /// corners. Only the left corners are rounded, by 3 dp, which is 6 px at density 2.
        /// </summary>
        private GradientDrawable GetDateBackground()
        {
            var dateBackground = new GradientDrawable();
            dateBackground.SetCornerRadii(new float[]
            {
                (float) (Resources.DisplayMetrics.Density * 3), (float) (Resources.DisplayMetrics.Density * 3),
                0, 0, 0, 0,
                (float) (Resources.DisplayMetrics.Density * 3), (float) (Resources.DisplayMetrics.Density * 3)
            });
            return dateBackground;
        }

        /// <summary>
        /// Mirror of the date shape: only the top-right and bottom-right corners are rounded, by 3
        /// dp.
        /// </summary>
        private GradientDrawable GetTitleAndSubTitleBackground()
        {
            var titleAndSubTitleBackground = new GradientDrawable();
            titleAndSubTitleBackground.SetCornerRadii(new float[]
            {
                0, 0,
                (float) (Resources.DisplayMetrics.Density * 3), (float) (Resources.DisplayMetrics.Density * 3),
                (float) (Resources.DisplayMetrics.Density * 3), (float) (Resources.DisplayMetrics.Density * 3),
                0, 0
            });
            return titleAndSubTitleBackground;
        }

        /// <summary>
        /// Requires Initialize to have run, because the click helper is created there. The sender
        /// and event arguments are dropped, and only the callback is invoked.
        /// </summary>
        public void AddClick(Action selected)
        {
            _clickUtils.AddClickHandler(FindViewById<LinearLayout>(Resource.Id.timeline_cell), (sender, e) =>
            {
                selected();
            });
        }

        #region Model

        public TimelineCellViewData Model
        {
            get => _model;

            // Every assignment redraws the row. A null value throws in UpdateView, which reads the
            // model's fields without checks.
            set
            {
                _model = value;

                UpdateView();
            }
        }

        private void UpdateView()
        {
            FindViewById<TextView>(Resource.Id.timeline_cell_title).Text = Model.Title;
            FindViewById<TextView>(Resource.Id.timeline_cell_sub_title).Text = Model.SubTitle;
            FindViewById<TextView>(Resource.Id.timeline_cell_date).Text = Model.GetFormattedDate();

            try
            {
                // Icon holds a file name. The .png suffix is removed and the rest is looked up as
                // a drawable in the app package, so "alert.png" resolves to the drawable named
                // alert.
                FindViewById<ImageView>(Resource.Id.timeline_cell_picto).SetImageResource(Android.App.Application
                    .Context
                    .Resources.GetIdentifier(Model.Icon.Replace(".png", ""), "drawable",
                        Android.App.Application.Context.PackageName));
            }
            catch (Exception e)
            {
                // A failed lookup, for instance a null Icon, is only logged, so the row still gets
                // its colors and fonts below.
                Logger.Warn("TimelineListViewCell -> UpdateView : ", e);
            }

            // Read rows use one dark color for both blocks. Unread rows color the date block with
            // the model's own DateBackgroundColor and use a light title block. Only the title font
            // differs between the two cases; size and color stay the same.
            if (Model.IsRead)
            {
                SetBackgroundColor(FindViewById<LinearLayout>(Resource.Id.timeline_cell_title_sub_title_layout),
                    UIConstants.TIMELINE_DARK_BACKGROUND_COLOR, GetTitleAndSubTitleBackground);

                SetBackgroundColor(FindViewById<LinearLayout>(Resource.Id.timeline_cell_date_layout),
                    UIConstants.TIMELINE_DARK_BACKGROUND_COLOR, GetDateBackground);

                InitTextView(FindViewById<TextView>(Resource.Id.timeline_cell_title),
                    UIConstants.TIMELINE_TITLE_TEXT_COLOR, 14,
                    UIConstants.TIMELINE_TITLE_READ_TEXT_FONT_FAMILY);
            }
            else
            {
                SetBackgroundColor(FindViewById<LinearLayout>(Resource.Id.timeline_cell_date_layout),
                    Model.DateBackgroundColor, GetDateBackground);

                SetBackgroundColor(FindViewById<LinearLayout>(Resource.Id.timeline_cell_title_sub_title_layout),
                    UIConstants.TIMELINE_LIGHT_BACKGROUND_COLOR, GetTitleAndSubTitleBackground);

                InitTextView(FindViewById<TextView>(Resource.Id.timeline_cell_title),
                    UIConstants.TIMELINE_TITLE_TEXT_COLOR, 14,
                    UIConstants.TIMELINE_TITLE_UNREAD_TEXT_FONT_FAMILY);
            }
        }

        #endregion

        #region Views

        private void InitMainView()
        {
            var drawable = new GradientDrawable();
            // The card border is a OnePixel stroke with 3 dp corners.
            drawable.SetStroke((int) (Resources.DisplayMetrics.Density * UIConstants.OnePixel),
                UIConstants.TIMELINE_CARD_BORDER_COLOR.ToAndroid());
            drawable.SetCornerRadius((float) (Resources.DisplayMetrics.Density * 3));
            drawable.SetShape(ShapeType.Rectangle);

            // Padding equal to the stroke width keeps the children's backgrounds inside the border
            // instead of covering it.
            FindViewById<LinearLayout>(Resource.Id.timeline_cell).SetPadding(
                (int) (Resources.DisplayMetrics.Density * UIConstants.OnePixel),
                (int) (Resources.DisplayMetrics.Density * UIConstants.OnePixel),
                (int) (Resources.DisplayMetrics.Density * UIConstants.OnePixel),
                (int) (Resources.DisplayMetrics.Density * UIConstants.OnePixel));
            FindViewById<LinearLayout>(Resource.Id.timeline_cell).Background = drawable;
        }

        private void InitSubTitleTextView()
        {
            InitTextView(FindViewById<TextView>(Resource.Id.timeline_cell_sub_title),
                UIConstants.TIMELINE_SUBTITLE_TEXT_COLOR, 14,
                UIConstants.TIMELINE_SUBTITLE_TEXT_FONT_FAMILY);
        }

        private void InitDateTextView()
        {
            InitTextView(FindViewById<TextView>(Resource.Id.timeline_cell_date),
                UIConstants.TIMELINE_DATE_TEXT_COLOR, 11,
                UIConstants.TIMELINE_DATE_TEXT_FONT_FAMILY,
                FontAttributes.Bold);
        }

        /// <summary>
        /// Text size is given in dp. The typeface is built from the Forms font family at the same
        /// size with the given attributes, for example bold for the date.
        /// </summary>
        private void InitTextView(TextView textView, Color textColor, double textFontSize, string fontFamily,
            FontAttributes fontAttributes = FontAttributes.None)
        {
            textView.SetTextColor(textColor.ToAndroid());
            textView.SetTextSize(ComplexUnitType.Dip, (float) textFontSize);
            textView.Typeface = fontFamily.GetFormsFont(textFontSize, fontAttributes).ToTypeface();
        }

        /// <summary>
        /// The factory is called once for each drawable needed, so each state gets its own
        /// instance; SetColor changes only the drawable it is called on.
        /// </summary>
        private void SetBackgroundColor(LinearLayout layout, Color normalColor,
            Func<GradientDrawable> baseBackground)
        {
            // Setting a ColorStateList on a GradientDrawable needs API 21, so older versions get
            // one drawable per state, combined in a StateListDrawable.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                var backgroundColor = baseBackground();
                backgroundColor.SetColor(BuildBackgroundColor(normalColor));

                layout.Background = backgroundColor;
            }
            else
            {
                var normalColorBackground = baseBackground();
                normalColorBackground.SetColor(normalColor.ToAndroid());

                var selectedColorBackground = baseBackground();
                selectedColorBackground.SetColor(UIConstants.TIMELINE_BACKGROUND_PRESSED_COLOR.ToAndroid());

                var selectorBackgroundColor = new StateListDrawable();
                // States are added in the same order as GetStatesList. The empty default set
                // matches any state, so it comes last.
                selectorBackgroundColor.AddState(STATE_SELECTED, selectedColorBackground);
                selectorBackgroundColor.AddState(STATE_PRESSED, selectedColorBackground);
                selectorBackgroundColor.AddState(STATE_ACTIVATED, selectedColorBackground);
                selectorBackgroundColor.AddState(STATE_DEFAULT, normalColorBackground);

                layout.Background = selectorBackgroundColor;
            }
        }

        #endregion

        #region Selector

        /// <summary>
        /// A negative attribute means that state must be off. Android uses the first matching set,
        /// so order matters: a pressed row that is not activated fails STATE_SELECTED and matches
        /// STATE_PRESSED.
        /// </summary>
        private static readonly int[] STATE_SELECTED = {-Android.Resource.Attribute.StateActivated, -Android.Resource.Attribute.StatePressed, Android.Resource.Attribute.StateSelected};
        private static readonly int[] STATE_PRESSED = {-Android.Resource.Attribute.StateActivated, Android.Resource.Attribute.StatePressed};
        private static readonly int[] STATE_ACTIVATED = {Android.Resource.Attribute.StateActivated};
        private static readonly int[] STATE_DEFAULT = {};

        /// <summary>
        /// Colors line up index by index with GetStatesList. The first three states use the pressed
        /// color, and the default state uses the given normal color.
        /// </summary>
        private Android.Content.Res.ColorStateList BuildBackgroundColor(Color normalColor)
        {
            int[] colors =
            {
                UIConstants.TIMELINE_BACKGROUND_PRESSED_COLOR.ToAndroid(),
                UIConstants.TIMELINE_BACKGROUND_PRESSED_COLOR.ToAndroid(),
                UIConstants.TIMELINE_BACKGROUND_PRESSED_COLOR.ToAndroid(),
                normalColor.ToAndroid()
            };

            return new Android.Content.Res.ColorStateList(GetStatesList(), colors);
        }

        private int[][] GetStatesList()
        {
            return new[]
            {
                STATE_SELECTED,
                STATE_PRESSED,
                STATE_ACTIVATED,
                STATE_DEFAULT
            };
        }

        #endregion
    }
}
