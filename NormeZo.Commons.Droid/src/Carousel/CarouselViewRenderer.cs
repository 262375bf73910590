/*
 * Hosts a ZaltevanCarouselView as an Android ViewPager and keeps the two in step. OnElementChanged
 * builds the pager and a CarouselPagerAdapter for the new element, then pushes the template,
 * source and selection into it. OnElementPropertyChanged repeats the matching step when one of
 * those properties, or the size, changes. Selection flows both ways: the pager's page-selected
 * callback writes SelectedItem, and a SelectedItem change moves the pager to that item's index.
 * The renderer also listens to the source's CollectionChanged and, on the main thread, refreshes
 * the adapter and corrects the selection after removals and resets.
 */
using System;
using System.Collections.Specialized;

using Android.Support.V4.View;
using Android.Views;
using Android.Widget;

using NormeZo.Commons.Components;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace NormeZo.Commons.Droid.Components.Carousel
{
    public class CarouselViewRenderer : ViewRenderer<ZaltevanCarouselView, ViewPager>, ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// One adapter per element. Its ItemsSource is the reference used to unsubscribe from the
        /// current source.
        /// </summary>
        private CarouselPagerAdapter _adapter;

        public CarouselViewRenderer()
        {
        }

        public ZaltevanCarouselView CarouselView => Element;

        public ViewPager ViewPager => Control;

        /// <summary>
        /// Unsubscribes from the source before dropping the adapter, because OnItemsSourceChanged
        /// dereferences _adapter, which is null afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_adapter != null)
                {
                    if (_adapter.ItemsSource != null)
                    {
                        ((INotifyCollectionChanged)_adapter.ItemsSource).CollectionChanged -= OnItemsSourceChanged;
                    }

                    _adapter.Dispose();
                    _adapter = null;
                }

                if (ViewPager != null)
                {
                    ViewPager.RemoveOnPageChangeListener(this);
                }
            }

            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<ZaltevanCarouselView> e)
        {
            base.OnElementChanged(e);

            // Tears down the adapter, subscription and listener of the previous element so the
            // reused ViewPager keeps nothing stale.
            if (e.OldElement != null)
            {
                if (_adapter != null)
                {
                    if (_adapter.ItemsSource != null)
                    {
                        ((INotifyCollectionChanged)_adapter.ItemsSource).CollectionChanged -= OnItemsSourceChanged;
                    }

                    _adapter.Dispose();
                    _adapter = null;
                }

                if (ViewPager != null)
                {
                    ViewPager.RemoveOnPageChangeListener(this);
                }
            }

            if (e.NewElement != null)
            {
                if (ViewPager == null)
                {
                    // The native pager is created once and reused across element changes. The cast
                    // requires the renderer's context to be an Activity.
                    SetNativeControl(new ViewPager((Android.App.Activity)Context));
                }

                ViewPager.Focusable = false;
                ViewPager.DescendantFocusability = DescendantFocusability.AfterDescendants;
                ViewPager.OnFocusChangeListener = this;
                // A fresh adapter bound to the new element, which supplies the bounds and
                // ItemConverter.
                ViewPager.Adapter = _adapter = new CarouselPagerAdapter(Element);
                ViewPager.AddOnPageChangeListener(this);
                // The template is set before the source, so when NotifyDataSetChanged first
                // reports a nonzero count the adapter already knows which template type to
                // request.
                UpdateItemTemplate();
                UpdateItemsSource();
                UpdateSelectedItem();
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName.Equals(ZaltevanCarouselView.ItemsSourceProperty.PropertyName))
            {
                UpdateItemsSource();
                UpdateSelectedItem();
            }
            else if (e.PropertyName.Equals(ZaltevanCarouselView.ItemTemplateTypeProperty.PropertyName))
            {
                UpdateItemTemplate();
                UpdateSelectedItem();
            }
            else if (e.PropertyName.Equals(ZaltevanCarouselView.SelectedItemProperty.PropertyName))
            {
                UpdateSelectedItem();
            }
            else if (e.PropertyName.Equals(WidthProperty.PropertyName) || e.PropertyName.Equals(HeightProperty.PropertyName))
            {
                // Resizes pages already built; the page count is unchanged.
                _adapter.UpdateSize();
            }
        }

        /// <summary>
        /// Pager-to-element half of the selection sync. When the value changes, the property change
        /// returns through UpdateSelectedItem, which targets the page already shown.
        /// </summary>
        public void OnPageSelected(int position)
        {
            CarouselView.SelectedItem = GetItem(position);
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        public void OnPageScrollStateChanged(int state)
        {
        }

        private void UpdateItemTemplate()
        {
            _adapter.ItemTemplateType = CarouselView.ItemTemplateType;
            _adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old source to the new one. The cast
        /// requires every source to implement INotifyCollectionChanged.
        /// </summary>
        private void UpdateItemsSource()
        {
            if (_adapter.ItemsSource != null)
            {
                ((INotifyCollectionChanged)_adapter.ItemsSource).CollectionChanged -= OnItemsSourceChanged;
            }

            _adapter.ItemsSource = CarouselView.ItemsSource;

            if (_adapter.ItemsSource != null)
            {
                ((INotifyCollectionChanged)_adapter.ItemsSource).CollectionChanged += OnItemsSourceChanged;
            }

            _adapter.NotifyDataSetChanged();
            UpdateSelectedItem();
        }

        /// <summary>
        /// Element-to-pager half of the selection sync; it does nothing without a control, a
        /// selection or a source. IndexOf gives -1 for an item not in the source, and that value is
        /// passed on as is. smoothScroll is false, so the jump is immediate.
        /// </summary>
        private void UpdateSelectedItem()
        {
            var xamarinFormsParentViewPager = Control;

            if (xamarinFormsParentViewPager is null || CarouselView.SelectedItem is null || _adapter.ItemsSource is null)
            {
                return;
            }

            var position = _adapter.ItemsSource.IndexOf(CarouselView.SelectedItem);
            xamarinFormsParentViewPager.SetCurrentItem(position, false);
        }

        private void OnItemsSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The pager is touched only on the main thread, whatever thread raised the collection
            // event.
            Device.BeginInvokeOnMainThread(() =>
            {
                _adapter.NotifyDataSetChanged();

                // After a removal the current page may be past the end. For example, 3 items
                // showing index 2 with one removed leaves Count 2, so the pager scrolls to
                // Math.Max(0, 2 - 1) = 1. Otherwise the item now at the current index becomes the
                // selection.
                if (e.Action.Equals(NotifyCollectionChangedAction.Remove))
                {
                    var currentItemIndex = ViewPager.CurrentItem;

                    if (currentItemIndex >= _adapter.Count)
                    {
                        ViewPager.SetCurrentItem(Math.Max(0, _adapter.Count - 1), true);
                    }
                    else
                    {
                        CarouselView.SelectedItem = GetItem(currentItemIndex);
                    }

                    // Rebinds the pages still in range, since their positions may now hold
                    // different items.
                    _adapter.UpdateVisibleItems();
                }
                else if (e.Action.Equals(NotifyCollectionChangedAction.Add))
                {
                    _adapter.UpdateVisibleItems();
                }
                else if (e.Action.Equals(NotifyCollectionChangedAction.Reset))
                {
                    _adapter.UpdateVisibleItems();
                    // The selection becomes the item at the current index, or null if the source
                    // shrank below it, for example to zero items.
                    CarouselView.SelectedItem = ViewPager.CurrentItem < _adapter.Count ? GetItem(ViewPager.CurrentItem) : null;
                }
            });
        }

        private object GetItem(int index) => CarouselView.ItemsSource != null ? CarouselView.ItemsSource[index] : null;
    }
}
