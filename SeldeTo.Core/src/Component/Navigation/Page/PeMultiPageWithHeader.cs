/*
 * Exposes PeMultiPage's stack of children through IMultiPage. Adding a sub-page goes through
 * GoToPage and completes synchronously. Removals go through RemovePageFromNatif, which clears the
 * backward-navigation flag, so the remaining last child becomes current.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

using NormeZo.Forms.Extras.Navigations.MultiNavigation;
using SeldeTo.Core.Services.Messages;

namespace SeldeTo.Core.Component.Navigation.Page
{
    /// <summary>
    /// Adds an optional header view and a header height, both bindable; its steps are sub-pages
    /// of the navigation.
    /// </summary>
    public class PeMultiPageWithHeader : PeMultiPage, IMultiPage
    {
        public PeMultiPageWithHeader(Xamarin.Forms.Page firstPage)
            : base(firstPage)
        {
        }

        /// <summary>
        /// Returns a new list on each read, so changing it does not change Children.
        /// </summary>
        public List<Xamarin.Forms.Page> SubPages => Children.ToList();

        public Task NavigateToSubPage(Xamarin.Forms.Page page)
        {
            GoToPage(page);
            return Task.CompletedTask;
        }

        public void RemoveSubPage(Xamarin.Forms.Page page) => RemovePageFromNatif(page);

        /// <summary>
        /// After the last child is removed, the PagesChanged handler selects the new last child
        /// when more than one remains. The page returned is therefore the one shown.
        /// </summary>
        public Task<Xamarin.Forms.Page> GoBackToPreviousSubPage()
        {
            RemovePageFromNatif(Children.LastOrDefault());
            return Task.FromResult(CurrentPage);
        }

        #region HeaderView

        public static BindableProperty HeaderViewProperty = BindableProperty.Create(propertyName: "HeaderView", returnType: typeof(View), declaringType: typeof(PeMultiPageWithHeader), defaultValue: null, defaultBindingMode: BindingMode.OneWay);

        public View HeaderView
        {
            get
            {
                return (View)GetValue(HeaderViewProperty);
            }

            set
            {
                if (value != null)
                {
                    // Only assignments through this setter set Parent. A binding writes through
                    // SetValue and skips this step.
                    value.Parent = this;
                }

                SetValue(HeaderViewProperty, value);
            }
        }
        #endregion

        #region HeaderHeight
        /// <summary>
        /// Defaults to 0, so no height is reserved until a value is set.
        /// </summary>
        public static BindableProperty HeaderHeightProperty = BindableProperty.Create(propertyName: "HeaderHeight", returnType: typeof(double), declaringType: typeof(PeMultiPageWithHeader), defaultValue: 0d, defaultBindingMode: BindingMode.OneWay);

        public double HeaderHeight
        {
            get
            {
                return (double)GetValue(HeaderHeightProperty);
            }

            set
            {
                SetValue(HeaderHeightProperty, value);
            }
        }
        #endregion
    }
}
