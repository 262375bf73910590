/*
 * Code-behind for a view that exposes a bindable ItemsSource and forwards it to the inner
 * AttributesItemsLayout. Each change to the property runs a callback that pushes the new value
 * into the layout, so bindings set on this view reach the list.
 */
using System.Collections;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobSearchAttributesListView
    {
        /// <summary>
        /// The callback does not run for the null default, so the layout keeps its own items source
        /// until a value is first assigned.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
              propertyName: nameof(ItemsSource),
              returnType: typeof(IEnumerable),
              declaringType: typeof(JobSearchAttributesListView),
              defaultValue: default(IEnumerable),
              propertyChanged: (bindable, oldValue, newValue) => ((JobSearchAttributesListView)bindable)?.UpdateItemSource());

        public JobSearchAttributesListView()
          => InitializeComponent();

        private void UpdateItemSource()
            => AttributesItemsLayout.ItemsSource = ItemsSource;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
    }
}
