/*
 * A ListView subclass that can freeze scrolling and that draws a tappable side index strip along
 * its right edge when its adapter supplies section labels. Assigning Adapter checks whether the
 * adapter implements the indexed interface and, if so, caches its labels. DispatchDraw then paints
 * the strip on top of the rows. DispatchTouchEvent offers each touch to the strip first, and a
 * touch on the strip moves the selection to the row the adapter maps the touched label to. The
 * strip's position and slot height are recomputed on every draw and then read by touch handling,
 * so a touch uses the geometry from the last draw.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using NormeZo.Commons.Droid.Utils;
using Xamarin.Forms;
using Rect = Android.Graphics.Rect;
using IndexOutOfRangeException = System.IndexOutOfRangeException;

namespace NormeZo.Commons.Droid.Components.ZaltevanListView.Utils
{
    public class ZaltevanListViewAndroid : Android.Widget.ListView
    {
        private IZaltevanListViewAndroidIndexedAdapter _indexedAdapter;

        /// <summary>
        /// Backing field for ScrollLocked. While it is true, OnTouchEvent and OnInterceptTouchEvent
        /// return false without calling the base ListView, so drags do not scroll the list.
        /// </summary>
        private bool _scrollLocked;

        /// <summary>
        /// Labels read from the indexed adapter, one per strip slot. When this is null or empty, no
        /// strip is drawn and every touch goes to the base list.
        /// </summary>
        private List<string> _sideIndexSections;
        /// <summary>
        /// Left edge of the strip in pixels, set on each draw. A touch whose X is at or beyond this
        /// edge lands on the strip.
        /// </summary>
        private float _sideIndexX;
        /// <summary>
        /// Pixel height of one label slot, computed by integer division. For example, an inner
        /// height of 1000 px with 26 labels gives 38 px, and the 12 px left over is split above and
        /// below the labels.
        /// </summary>
        private int _sideIndexItemHeight;
        /// <summary>
        /// Set while a drag that began on the strip is in progress, and cleared on Up or Cancel.
        /// This lets the finger drift left of the strip and still keep driving the selection.
        /// </summary>
        private bool _isIndexBarDragging;

        /// <summary>
        /// Strip width in dp: 15 on phones and 30 on other idioms. Because the field is static, the
        /// idiom is read only once.
        /// </summary>
        private static int s_sideIndexWidthInDensity = Device.Idiom == TargetIdiom.Phone ? 15 : 30;
        private readonly float _sideIndexWidthInPixel = PlatformUtils.ConvertValueFromDensityToPixels(s_sideIndexWidthInDensity);
        private readonly float _sideIndexItemTextSizeInPixel = PlatformUtils.ConvertValueFromDensityToPixels(10);

        public Android.Graphics.Color SideIndexBackgroundColor { get; set; }
        public Android.Graphics.Color SideIndexTextColor { get; set; }

        public bool ScrollLocked
        {
            get
            {
                return _scrollLocked;
            }
            set
            {
                _scrollLocked = value;
                // Scrollbars are hidden while scrolling is locked and shown again when it is
                // unlocked.
                HorizontalScrollBarEnabled = !_scrollLocked;
                VerticalScrollBarEnabled = !_scrollLocked;
            }
        }

        private IZaltevanListViewAndroidIndexedAdapter IndexedAdapter
        {
            get
            {
                return _indexedAdapter;
            }
            set
            {
                _indexedAdapter = value;
                // Re-reads the labels so that the next draw and the next touch use the new
                // adapter.
                OnIndexedAdapterChanged();
            }
        }

        public ZaltevanListViewAndroid(Context context) : base(context)
        {
            Initialize();
        }

        public ZaltevanListViewAndroid(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            Initialize();
        }

        public override IListAdapter Adapter
        {
            get
            {
                return base.Adapter;
            }
            set
            {
                base.Adapter = value;
                // The as-cast yields null for an adapter without side index support, which clears
                // the labels and turns the strip off.
                IndexedAdapter = value as IZaltevanListViewAndroidIndexedAdapter;
            }
        }

        private void Initialize()
        {
            // Goes through the property setter so that the scrollbars start out enabled.
            ScrollLocked = false;
        }

        public int HorizontalScrollOffset()
        {
            // Exposes the protected scroll computations so the renderer can report offsets.
            return ComputeHorizontalScrollOffset();
        }

        public int VerticalScrollOffset()
        {
            return ComputeVerticalScrollOffset();
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            base.DispatchDraw(canvas);
            // Drawn after the children so that the strip sits above the rows.
            DrawSideIndex(canvas);
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // The strip sees each touch before the list does. When it consumes the touch, the base
            // dispatch is skipped, so the list neither scrolls nor registers a click for that
            // event.
            bool intercepted = OnSideIndexTouchEvent(e);

            if (!intercepted)
            {
                return base.DispatchTouchEvent(e);
            }

            return intercepted;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // When locked, the event is reported as unhandled and the base scrolling logic never
            // runs.
            return (!ScrollLocked && base.OnTouchEvent(e));
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return (!ScrollLocked && base.OnInterceptTouchEvent(ev));
        }

        private void OnIndexedAdapterChanged()
        {
            // Labels are only read when an adapter is assigned, so later changes to the adapter's
            // labels appear only after Adapter is set again.
            this._sideIndexSections = IndexedAdapter?.SideIndexSections();
        }

        private bool NeedsSideIndex()
        {
            return (this._sideIndexSections != null && this._sideIndexSections.Count > 0);
        }

        private void DrawSideIndex(Canvas canvas)
        {
            if (!NeedsSideIndex())
            {
                return;
            }

            _sideIndexX = this.Width - this.PaddingRight - _sideIndexWidthInPixel;
            // For example, Height 1000 with no padding and 26 labels gives 1000 / 26 = 38 px per
            // slot.
            _sideIndexItemHeight = (this.Height - this.PaddingTop - this.PaddingBottom) / this._sideIndexSections.Count;

            DrawSideIndexBackground(canvas);
            DrawSideIndexItems(canvas);
        }

        private void DrawSideIndexBackground(Canvas canvas)
        {
            Paint paint = new Paint();
            paint.Color = this.SideIndexBackgroundColor;

            canvas.DrawRect(_sideIndexX, this.PaddingTop, _sideIndexX + _sideIndexWidthInPixel, this.Height - this.PaddingBottom, paint);
        }

        private void DrawSideIndexItems(Canvas canvas)
        {
            Paint paint = new Paint();
            paint.Color = SideIndexTextColor;
            paint.TextAlign = Paint.Align.Center;
            paint.TextSize = _sideIndexItemTextSizeInPixel;
            paint.AntiAlias = true;
            float paddingLeftTmp = _sideIndexX + (_sideIndexWidthInPixel / 2);
            // Top of the first slot. It adds PaddingTop to half of what is left after the slots:
            // with Height 1000, no padding and 26 slots of 38 px, 1000 - 988 = 12, so the labels
            // start at 6 px.
            float paddingTopTmp = (this.PaddingTop + (this.Height - (this._sideIndexItemHeight * this._sideIndexSections.Count)) / 2);

            Rect _textBounds = new Rect();

            for (int i = 0; i < this._sideIndexSections.Count; i++)
            {
                string item = this._sideIndexSections[i];
                float paddingTop = paddingTopTmp + (this._sideIndexItemHeight * i);
                paint.GetTextBounds(item, 0, item.Length, _textBounds);

                // The baseline is the slot centre plus half the text bounds height, which centres
                // the glyphs vertically. For example, a slot top of 6, a slot height of 38 and
                // text 8 px tall give 6 + 19 + 4 = 29.
                canvas.DrawText(item, paddingLeftTmp, paddingTop + (this._sideIndexItemHeight / 2) + (_textBounds.Bottom - _textBounds.Top) / 2, paint);
            }
        }

        private bool OnSideIndexTouchEvent(MotionEvent e)
        {
            // Without labels or an indexed adapter, every touch is left to the base list.
            if (!NeedsSideIndex() || IndexedAdapter == null)
            {
                return false;
            }

            var intercept = false;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                case MotionEventActions.Move:
                    // A touch counts if it lands on the strip, or if it belongs to a drag that
                    // started there.
                    if (e.GetX() >= _sideIndexX || _isIndexBarDragging)
                    {
                        _isIndexBarDragging = true;
                        // Measured from the first entry as DrawSideIndexItems places it, so the touched
                        // entry is the one drawn under the finger.
                        float y = e.GetY() - (this.PaddingTop + (this.Height - (this._sideIndexItemHeight * this._sideIndexSections.Count)) / 2);
                        // Floor rather than truncation makes a point above the first slot give a
                        // negative index. For example, y = -5 with 38 px slots gives -1, which is
                        // clamped to 0 below.
                        int itemPosition = System.Convert.ToInt32(System.Math.Floor(y / _sideIndexItemHeight));

                        // A finger above or below the label block selects the first or last label.
                        if (itemPosition < 0)
                        {
                            itemPosition = 0;
                        }
                        else if (itemPosition >= _sideIndexSections.Count)
                        {
                            itemPosition = _sideIndexSections.Count - 1;
                        }

                        // The adapter turns a label and its index into a row position, and
                        // SetSelection jumps the list to that row without animation.
                        this.SetSelection(this.IndexedAdapter.RowPositionForSideIndexItem(_sideIndexSections[itemPosition], itemPosition));
                        intercept = true;
                    }

                    break;

                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    // Up and Cancel only end the drag and return false, so the base list still
                    // receives them.
                    _isIndexBarDragging = false;
                    break;
            }

            return intercept;
        }
    }
}
