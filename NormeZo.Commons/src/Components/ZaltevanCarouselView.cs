using System;
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Carousel of pages, one per item of ItemsSource, each a new ItemTemplateType view bound to
    /// its item. It shows the page of SelectedItem (the first item while none is selected);
    /// selecting another item swaps the page and raises ItemSelected.
    /// </summary>
    public class ZaltevanCarouselView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(ZaltevanCarouselView),
                propertyChanged: (bindable, oldValue, newValue) => ((ZaltevanCarouselView)bindable).ShowPage());

        public static readonly BindableProperty ItemTemplateTypeProperty =
            BindableProperty.Create(nameof(ItemTemplateType), typeof(Type), typeof(ZaltevanCarouselView),
                propertyChanged: (bindable, oldValue, newValue) => ((ZaltevanCarouselView)bindable).ShowPage());

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ZaltevanCarouselView), null, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((ZaltevanCarouselView)bindable).OnSelectedItemChanged(newValue));

        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected = delegate { };

        public IList ItemsSource
        {
            get => (IList)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public Type ItemTemplateType
        {
            get => (Type)GetValue(ItemTemplateTypeProperty);
            set => SetValue(ItemTemplateTypeProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        void OnSelectedItemChanged(object item)
        {
            ShowPage();
            // The page is swapped before ItemSelected is raised; the index is -1 when the item is
            // not in ItemsSource or ItemsSource is null.
            ItemSelected(this, new SelectedItemChangedEventArgs(item, ItemsSource?.IndexOf(item) ?? -1));
        }

        void ShowPage()
        {
            // With no selection the first item is shown, but SelectedItem stays null and
            // ItemSelected is not raised.
            var item = SelectedItem ?? ItemsSource?.Cast<object>().FirstOrDefault();
            // Items are compared by reference. While the item is unchanged the page is kept, so a
            // new ItemTemplateType is ignored until the item changes.
            if (Content?.BindingContext == item && Content != null)
                return;

            // The old page drops focus, unselects and unloads, in that order, before it is
            // replaced.
            if (Content is IZaltevanCarouselItem shown)
            {
                shown.ClearFocus();
                shown.OnUnselect();
                shown.OnUnload();
            }

            if (item == null || ItemTemplateType == null)
            {
                Content = null;
                return;
            }

            // ItemTemplateType needs a public parameterless constructor and must derive from View,
            // or this throws.
            var page = (View)Activator.CreateInstance(ItemTemplateType);
            page.BindingContext = item;
            Content = page;

            // OnLoad and OnSelect run after Content is set, so the page is already in the view
            // tree.
            if (page is IZaltevanCarouselItem carouselItem)
            {
                carouselItem.OnLoad();
                carouselItem.OnSelect();
            }
        }
    }
}
