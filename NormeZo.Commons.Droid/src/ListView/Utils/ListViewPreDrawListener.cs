/*
 * Runs once before the next frame after an adapter change, when rows already sit at their new
 * layout positions but are not yet drawn. For each visible row with an id, it computes how far the
 * row moved since the snapshot in CellsDataOperations, shifts the row back by that distance and
 * animates it to rest. Rows with no recorded top are treated as entering: inserted rows and rows
 * not at the bottom come from one row height above, and the last visible row comes from below. The
 * snapshot is cleared afterwards, so the next operation starts empty.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using Java.Lang;
using NormeZo.Commons.Droid.Components.ListView.Utils;

namespace NormeZo.Commons.Droid.Components.ListView.Utils
{
    internal class ListViewPreDrawListener : Java.Lang.Object, ViewTreeObserver.IOnPreDrawListener
    {
        /// <summary>
        /// Duration in milliseconds of each translation or fade.
        /// </summary>
        private static long CELL_VIEW_ANIMATION = 200L;
        private Android.Widget.ListView _listView;
        private BaseAdapter _adapter;
        private ViewTreeObserver _observer;
        private CellsDataOperations _cellsDataOperations;

        public ListViewPreDrawListener(Android.Widget.ListView listView, BaseAdapter adapter, ViewTreeObserver observer, CellsDataOperations cellsDataOperations)
        {
            _listView = listView;
            _adapter = adapter;
            _observer = observer;
            _cellsDataOperations = cellsDataOperations;
        }

        /// <summary>
        /// Constructor used by Xamarin.Android when wrapping an instance created on the Java side;
        /// it leaves every field null.
        /// </summary>
        public ListViewPreDrawListener(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public bool OnPreDraw()
        {
            // Removing itself first makes the listener run a single time.
            _observer.RemoveOnPreDrawListener(this);
            bool wasFirst = true;
            int firstItemPosition = _listView.FirstVisiblePosition;

            for (int i = 0; i < _listView.ChildCount; i++)
            {
                View cellView = _listView.GetChildAt(i);
                long cellViewItemId = CellsDataOperations.GetItemId(_listView, _adapter, i);

                if (cellViewItemId != -1)
                {
                    int startingCellViewY;
                    int endingCellViewY = cellView.Top;

                    bool isExistingItem = _cellsDataOperations.ExistingCellByItemId.TryGetValue(cellViewItemId, out startingCellViewY);
                    bool isNewItem = false;
                    if (!isExistingItem)
                    {
                        isNewItem = _cellsDataOperations.NewCellByItemId.Contains(cellViewItemId);

                        CellAnimationDirection animationDirection;
                        if (isNewItem)
                        {
                            animationDirection = CellAnimationDirection.TopToBottom;
                        }
                        else
                        {
                            // A row that was neither recorded nor inserted has scrolled into view;
                            // at the last visible position it enters from below, elsewhere from
                            // above.
                            if (_listView.FirstVisiblePosition + i >= _listView.LastVisiblePosition)
                            {
                                animationDirection = CellAnimationDirection.BottomToTop;
                            }
                            else
                            {
                                animationDirection = CellAnimationDirection.TopToBottom;
                            }
                        }

                        int height = cellView.Height + _listView.DividerHeight;
                        // Example: a height of 100 with a 2 px divider and a final top of 300
                        // gives a start of 198 for TopToBottom, so deltaY is -102.
                        startingCellViewY = endingCellViewY + (animationDirection == CellAnimationDirection.BottomToTop ? height : -height);
                    }

                    // Rows whose top did not change are left alone.
                    int deltaY = startingCellViewY - endingCellViewY;
                    if (deltaY != 0)
                    {
                        // Only the first animated row carries the action that sets the list view
                        // enabled again.
                        Runnable endAction = wasFirst ? new Java.Lang.Runnable(() => _listView.Enabled = true) : null;
                        wasFirst = false;

                        CellAnimation cellAnimation = CellAnimation.Translation;
                        if (isNewItem)
                        {
                            // An inserted row that is not the last child slides in while hidden
                            // and then fades in; the last child fades in at its final place.
                            if (i < _listView.ChildCount - 1)
                            {
                                cellAnimation = CellAnimation.TranslationThenAlpha;
                            }
                            else
                            {
                                cellAnimation = CellAnimation.TranslationWithAlpha;
                            }
                        }

                        MoveCellAnimated(cellView, deltaY, cellAnimation, endAction);
                    }
                }
            }

            _cellsDataOperations.Reset();
            // Returning true lets the frame draw with the starting translations applied.
            return true;
        }

        /// <summary>
        /// startY is an offset from the final position, not an absolute coordinate; every branch
        /// ends with TranslationY 0 and Alpha 1.
        /// </summary>
        private void MoveCellAnimated(View view, float startY, CellAnimation cellAnimation, Runnable endAction) 
        {
            view.Alpha = 1;
            view.TranslationY = startY;

            // column animation
            if (cellAnimation == CellAnimation.Translation)
            {
                view.Animate()
                    .TranslationY(0)
                    .SetDuration(CELL_VIEW_ANIMATION)
                    .WithEndAction(new Runnable(() =>
                                                {
                                                    endAction?.Run();
                                                }))
                    .Start();
            }
            else if (cellAnimation == CellAnimation.TranslationWithAlpha)
            {
                view.Alpha = 0;
                view.TranslationY = 0;
                // Here the end action runs at once rather than after the fade.
                endAction?.Run();
                view.Animate()
                    .Alpha(1)
                    .SetDuration(CELL_VIEW_ANIMATION)
                    .Start();
            }
            else if (cellAnimation == CellAnimation.TranslationThenAlpha)
            {
                view.Alpha = 0;
                view.Animate()
                    .TranslationY(0)
                    .SetDuration(CELL_VIEW_ANIMATION)
                    .WithEndAction(new Runnable(() =>
                                                {
                                                    endAction?.Run();
                                                    view.Animate()
                                                        .Alpha(1)
                                                        .SetDuration(CELL_VIEW_ANIMATION)
                                                        .Start();
                                                }))
                    .Start();
            }
         }
    }
}
