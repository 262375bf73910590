/*
 * Feeds a Xamarin.Forms carousel into an Android ViewPager, where each page is a pooled Forms
 * renderer and its native view group is the page object the pager tracks. InstantiateItem takes a
 * renderer from CarouselItemRendererPool, binds it to the item at that position (through the
 * carousel's ItemConverter when one is set), sizes it to the carousel bounds and records it in a
 * position-keyed map. DestroyItem reverses those steps and hands the renderer back to the pool.
 * That map is the state shared by UpdateSize, UpdateVisibleItems and GetItemPosition. Count stays
 * zero until ItemsSource is set, so the pager builds no page before then.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Android.Support.V4.View;
using Android.Views;

using NormeZo.Commons.Components;
using NormeZo.Commons.Utils.List;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using AView = Android.Views.View;
using Object = Java.Lang.Object;

namespace NormeZo.Commons.Droid.Components.Carousel
{
    public class CarouselPagerAdapter : PagerAdapter
    {
        private readonly ZaltevanCarouselView _carouselView;
        /// <summary>
        /// Live renderers keyed by the position they were created for. Keys are not renumbered when
        /// the source changes, which is why readers check each key against Count.
        /// </summary>
        private readonly Dictionary<int, IVisualElementRenderer> _visibleViews;

        public CarouselPagerAdapter(ZaltevanCarouselView carouselView)
        {
            _carouselView = carouselView;
            ItemsSource = null;
            ItemTemplateType = null;
            _visibleViews = new Dictionary<int, IVisualElementRenderer>();
        }

        public IObservableList ItemsSource { get; set; }

        public Type ItemTemplateType { get; set; }

        /// <summary>
        /// With no source the pager sees zero pages.
        /// </summary>
        public override int Count => ItemsSource != null ? ItemsSource.Count : 0;

        /// <summary>
        /// Every live renderer is released through DestroyItem, so each item gets OnDisappearing
        /// and the pool gets its renderer back.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            DestroyAllItems();
        }

        /// <summary>
        /// A page is identified by its native view group itself, the same object InstantiateItem
        /// returns.
        /// </summary>
        public override bool IsViewFromObject(AView view, Object objectValue) => view == objectValue;

        /// <summary>
        /// A page whose view is not in the map, or whose recorded position is now past the end, is
        /// reported as PositionNone, so the pager drops it on NotifyDataSetChanged. For example,
        /// with 3 items a page recorded at 4 gives PositionNone, and one at 1 stays.
        /// </summary>
        public override int GetItemPosition(Object objectValue)
        {
            var index = GetIndexFromView((ViewGroup)objectValue);

            if (index >= 0 && index < Count)
            {
                return PositionUnchanged;
            }

            return PositionNone;
        }

        public override Object InstantiateItem(ViewGroup container, int position)
        {
            // The renderer is later returned to the pool under its element's runtime type in
            // DestroyItem.
            var itemRenderer = CarouselItemRendererPool.GetItemView(ItemTemplateType);
            var itemView = itemRenderer.Element;
            itemView.BindingContext = CreateBindingContext(position);
            itemView.Parent = _carouselView;
            // Each page is sized to the whole carousel, so one item fills the pager's viewport.
            itemView.WidthRequest = _carouselView.Bounds.Width;
            itemView.HeightRequest = _carouselView.Bounds.Height;
            itemView.Layout(_carouselView.Bounds);
            container.AddView(itemRenderer.ViewGroup);
            // Dictionary.Add throws if this position already has a renderer, so a position must be
            // destroyed before it is built again.
            _visibleViews.Add(position, itemRenderer);

            if (itemView is IZaltevanCarouselItem item)
            {
                item.OnAppearing();
            }

            return itemRenderer.ViewGroup;
        }

        /// <summary>
        /// Only the position is used for cleanup; objectValue is ignored.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Object objectValue)
        {
            // No need to call base.DestroyItem

            DestroyItem(position);
        }

        /// <summary>
        /// Runs when the carousel's width or height changes. Only pages already built are resized;
        /// later pages pick up the new bounds in InstantiateItem.
        /// </summary>
        public void UpdateSize()
        {
            foreach (var view in _visibleViews)
            {
                var itemRenderer = view.Value;
                var itemView = itemRenderer.Element;
                itemView.WidthRequest = _carouselView.Bounds.Width;
                itemView.HeightRequest = _carouselView.Bounds.Height;
                itemView.Layout(_carouselView.Bounds);
            }
        }

        /// <summary>
        /// Refreshes live pages after a source change without rebuilding them. Without an
        /// ItemConverter, the item now at the recorded position becomes the binding context. With
        /// one, the existing view model is updated in place. Entries whose position is now out of
        /// range are skipped and left for the pager to destroy.
        /// </summary>
        public void UpdateVisibleItems()
        {
            foreach (var view in _visibleViews)
            {
                var position = view.Key;

                if (position >= 0 && position < Count)
                {
                    var itemRenderer = view.Value;
                    var itemView = itemRenderer.Element;
                    if (_carouselView.ItemConverter == null)
                    {
                        itemView.BindingContext = ItemsSource[position];
                    }
                    UpdateBindingContext(itemView.BindingContext, position);
                    itemView.Layout(_carouselView.Bounds);
                }
            }
        }

        private void DestroyAllItems()
        {
            // Iterates over a copy because DestroyItem removes entries from the map during the
            // loop.
            foreach (var view in new Dictionary<int, IVisualElementRenderer>(_visibleViews))
            {
                var position = view.Key;
                DestroyItem(position);
            }
        }

        private void DestroyItem(int position)
        {
            // An unknown position leaves itemRenderer null, so a second destroy of the same
            // position does nothing.
            _visibleViews.TryGetValue(position, out IVisualElementRenderer itemRenderer);

            if (itemRenderer != null)
            {
                if (itemRenderer.Element is IZaltevanCarouselItem item)
                {
                    item.OnDisappearing();
                }

                // Detaching the view lets the pooled renderer be added to another container later.
                itemRenderer.ViewGroup.RemoveFromParent();
                _visibleViews.Remove(position);
                CarouselItemRendererPool.ReuseRenderer(itemRenderer.Element.GetType(), itemRenderer);
            }
        }

        /// <summary>
        /// The converter receives the position as well as the model.
        /// </summary>
        private object CreateBindingContext(int position)
        {
            if (_carouselView.ItemConverter != null)
            {
                return _carouselView.ItemConverter.ConvertModelToViewModel(position, ItemsSource[position]);
            }

            return ItemsSource[position];
        }

        private void UpdateBindingContext(object viewModel, int position)
        {
            if (_carouselView.ItemConverter != null)
            {
                // Without an ItemConverter the binding context is the model itself and is set by
                // the caller.
                _carouselView.ItemConverter.UpdateViewModel(viewModel, position, ItemsSource[position]);
            }
        }

        /// <summary>
        /// Linear search over the live pages. First throws when nothing matches, and that is turned
        /// into -1.
        /// </summary>
        private int GetIndexFromView(AView view)
        {
            try
            {
                var pair = _visibleViews.First(x => x.Value?.ViewGroup == view);
                return pair.Key;
            }
            catch (InvalidOperationException) // no match found
            {
                return -1;
            }
        }
    }
}
