/*
 * A ContentView that creates a W tile, shows it as its Content and passes its own binding context
 * down to it. Each time the context changes to a different object, it builds a new view delegate
 * for the tile from the typed view model, the shared constants config and a label converter. It
 * also moves its own PropertyChanged handler onto that view model.
 */
using Xamarin.Forms;
using System.ComponentModel;

using prinevio.Sources.Res;
using prinevio.Sources.Pages.Home.MenuItems.Components.ViewDelegates;
using prinevio.Sources.Pages.Home.MenuItems.Configs;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;


namespace prinevio.Sources.Pages.Home.MenuItems.Components
{
    public abstract class HomeMenuItemViewBase<T, W> : ContentView
        where T : HomeMenuItemViewModelBase where W : HomeMenuItemBase, new()
    {
        private object _previousContext;

        public W ItemView { get; private set; }

        protected HomeMenuItemViewBase()
        {
            ItemView = new W();
            // Runs with the initial context. A null context is ignored by the tile, so no delegate
            // is built yet.
            UpdateViewDelegate();
            Content = ItemView;
        }

        protected abstract IHomeMenuBasicItemViewDelegate NewViewDelegate(T vm, HomeDefaultUiConstantsConfig constantsConfig, IHomeMenuItemLabelConverter labelConverter);

        public virtual void OnVmPropertyChanged(object sender, PropertyChangedEventArgs e) { }

        /// <summary>
        /// Null when the tile has no view model or its view model is not a T.
        /// </summary>
        public T Vm => ItemView?.Vm as T;

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Reassigning the same context does not rebuild the delegate.
            if (BindingContext != _previousContext)
            {
                UpdateViewDelegate();
            }
            _previousContext = BindingContext;
        }

        private void UpdateViewDelegate()
        {
            if (Vm != null)
            {
                Vm.PropertyChanged -= OnVmPropertyChanged;
            }
            // The tile keeps its old view model when given null, so Vm after this line may still
            // be the previous one.
            ItemView.BindingContext = BindingContext;
            if (Vm != null)
            {
                ItemView.ViewDelegate = NewViewDelegate(Vm, ConstantsConfig, LabelConverter);
                // Removing before adding keeps a single subscription even when Vm did not change.
                Vm.PropertyChanged -= OnVmPropertyChanged;
                Vm.PropertyChanged += OnVmPropertyChanged;
            }
        }

        protected virtual HomeDefaultUiConstantsConfig ConstantsConfig => HomeDefaultUiConstantsConfig.Instance;

        /// <summary>
        /// A new converter is built on every read.
        /// </summary>
        protected virtual IHomeMenuItemLabelConverter LabelConverter => new DefaultHomeMenuItemLabelConverter(ConstantsConfig);

    }
}
