/*
 * Native header row for a timeline group. Initialize styles the background, the two one-pixel
 * borders and the title text once after inflation. Setting Model writes the uppercased title, and
 * UpdateFirst colors the top border depending on whether this is the first section. The bottom
 * border always uses the card border color.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Widget;
using prinevio.Droid;
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using NormeZo.Commons.Droid.Components.ZaltevanNativeListView.Utils;
using NormeZo.Commons.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using RelativeLayout = Android.Widget.RelativeLayout;

namespace prinevio.Droid.Sources.Component.Timeline
{
    public class TimelineListViewSection : LinearLayout
    {
        private IZaltevanNativeListViewDataSection _model;

        public TimelineListViewSection(Context context) : base(context)
        {
        }

        public TimelineListViewSection(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public TimelineListViewSection(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        public TimelineListViewSection(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void Initialize()
        {
            this.SetBackgroundColor(UIConstants.TIMELINE_BACKGROUND_COLOR.ToAndroid());

            // Both borders are OnePixel dp tall, scaled by density and truncated to whole pixels.
            // The top border gets its color only in UpdateFirst.
            FindViewById<LinearLayout>(Resource.Id.timeline_group_border_top).LayoutParameters.Height =
                (int) (Resources.DisplayMetrics.Density * UIConstants.OnePixel);
            FindViewById<LinearLayout>(Resource.Id.timeline_group_border_bottom).LayoutParameters.Height =
                (int) (Resources.DisplayMetrics.Density * UIConstants.OnePixel);

            FindViewById<LinearLayout>(Resource.Id.timeline_group_border_bottom).SetBackgroundColor(UIConstants
                .TIMELINE_CARD_BORDER_COLOR.ToAndroid());

            FindViewById<TextView>(Resource.Id.timeline_group_title_textview).SetTextColor(UIConstants
                .TIMELINE_GROUP_TITLE_TEXT_COLOR.ToAndroid());
            FindViewById<TextView>(Resource.Id.timeline_group_title_textview).SetTextSize(ComplexUnitType.Dip, 13);
            FindViewById<TextView>(Resource.Id.timeline_group_title_textview).Typeface = UIConstants
                .TIMELINE_GROUP_TITLE_TEXT_FONT_FAMILY.GetFormsFont(13).ToTypeface();

            ZaltevanNativeListViewCellViewsUtils.ForceMaxWidthOnTablet(FindViewById<RelativeLayout>(Resource.Id.titleLayout),
                Convert.ToInt32(UIConstants.MAX_WIDTH_TABLET));
        }

        #region Model

        public IZaltevanNativeListViewDataSection Model
        {
            get => _model;

            // Every assignment rewrites the title; a null model throws in UpdateView.
            set
            {
                _model = value;

                UpdateView();
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// In the first section the top border takes the page background color, so it does not
        /// show. Any other section draws it in the card border color as a visible line.
        /// </summary>
        public void UpdateFirst(bool isFirst)
        {
            var backgroundColor = isFirst
                ? UIConstants.TIMELINE_BACKGROUND_COLOR
                : UIConstants.TIMELINE_CARD_BORDER_COLOR;

            FindViewById<LinearLayout>(Resource.Id.timeline_group_border_top)
                .SetBackgroundColor(backgroundColor.ToAndroid());
        }

        private void UpdateView()
        {
            // ToUpper follows the current culture's casing rules, and a null title throws here.
            FindViewById<TextView>(Resource.Id.timeline_group_title_textview).Text = Model.Title.ToUpper();
        }

        #endregion
    }
}
