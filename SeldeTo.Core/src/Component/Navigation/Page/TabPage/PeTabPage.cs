/*
 * Turns a carousel page into a tabbed screen whose tabs come from the TabbedPages list and become
 * its Children. A set of bindable properties holds layout values for the tab bar, header, footer
 * and fullscreen views and their heights. Page switches reported by CurrentPageChanged become
 * state updates on the PeContentTabPage children. The page left gets Disappear, and the page
 * reached gets Appear when no page was current before, or Select otherwise. Header and footer
 * heights flow from the writable request properties through OnPropertyChanged into read-only
 * HeaderHeight and FooterHeight, whose change hooks subclasses can override. The tab bar button
 * padding is recomputed on each size allocation and whenever MaxWidthTablet changes.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Navigation.Page.TabPage
{
	using Utils;

	/// <summary>
	/// Cette page est l'expression combinée d'une CarouselPage, d'une TabbedPage et d'une HeaderView.
	/// Par son implémentation interieur il n'est pas possible d'utiliser l'API d'une TabbedPage car cette page combine d'autres pages dans tous les sens
	/// Elle reprend les données de la CarouselPage et la uitilise comme base.
	/// </summary>
	public class PeTabPage : PeCarouselPage
    {
        #region Constructors
        public PeTabPage (IPePageViewModel context): base(context)
        {
            // PreviousPage is seeded from whatever page the base class has made current by now; if
            // that is null, the first page to become current is reported to as Appear rather than
            // Select.
            PreviousPage = base.CurrentPage;

            // The matching unsubscription is in RemoveListenersOnDispose, so the two methods must
            // stay paired for a disposed page to stop reacting to page switches.
            AddListenersOnConstruction ();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Every change, through the CLR setter, SetValue or a binding, rebuilds Children.
        /// </summary>
        public static readonly BindableProperty TabbedPagesProperty =
            BindableProperty.Create(propertyName: "TabbedPages",
                                    returnType: typeof(IList<ITabbedPage>),
                                    declaringType: typeof(PeTabPage),
                                    defaultValue: null,
                                    defaultBindingMode: BindingMode.OneWay,
                                    validateValue: null,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                        ((PeTabPage)bindable).UpdateTabbedPages((IList<ITabbedPage>)newValue),
                                    propertyChanging: null,
                                    coerceValue: null,
                                    defaultValueCreator: null);
        /// <summary>
        /// Liste des pages à avoir par la tabPage
        /// </summary>
        public IList<ITabbedPage> TabbedPages
        {
            get { return (IList<ITabbedPage>)GetValue(TabbedPagesProperty); }
            set
            {
                // The property changed callback rebuilds Children; a null list throws in the loop
                // of UpdateTabbedPages.
                this.SetValue(TabbedPagesProperty, value);
            }
        }

        public static readonly BindableProperty TabBarHeightProperty =
            BindableProperty.Create(propertyName: "TabBarHeight",
                                    returnType: typeof(int),
                                    declaringType: typeof(PeTabPage),
                                    defaultValue: 0,
                                    defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Also painted behind each separator built by TabBarButtonSeparatorView, so the width-1
        /// strip around the separator box takes the bar's color.
        /// </summary>
        public static readonly BindableProperty TabBarBackgroundColorProperty =
            BindableProperty.Create(propertyName: "TabBarBackgroundColor",
                                    returnType: typeof(Color),
                                    declaringType: typeof(PeTabPage),
                                    defaultValue: Color.Default,
                                    defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Style pour les boutons de la tabBarView
        /// </summary>
        public static readonly BindableProperty TabBarButtonPaddingProperty =
            BindableProperty.Create(propertyName: "TabBarButtonPadding",
                                    returnType: typeof(Thickness),
                                    declaringType: typeof(PeTabPage),
                                    defaultValue: default(Thickness),
                                    defaultBindingMode: BindingMode.OneWay);


        public static readonly BindableProperty TabBarButtonSeparatorColorProperty =
            BindableProperty.Create(propertyName: "TabBarButtonSeparatorColor",
                                    returnType: typeof(Color),
                                    declaringType: typeof(PeTabPage),
                                    defaultValue: default(Color),
                                    defaultBindingMode: BindingMode.OneWay);

	    public Color TabBarBackgroundColor
	    {
	        get { return (Color) GetValue(TabBarBackgroundColorProperty); }
	        set { SetValue(TabBarBackgroundColorProperty, value); }
	    }

	    public int TabBarHeight
	    {
	        get { return (int) GetValue(TabBarHeightProperty); }
	        set { this.SetValue(TabBarHeightProperty, value); }
	    }

        /// <summary>
        /// OnSizeAllocated overwrites this on every size allocation with either zero or the margin
        /// derived from MaxWidthTablet, so a value set from outside lasts only until the next
        /// layout.
        /// </summary>
        public Thickness TabBarButtonPadding
        {
            get { return (Thickness)GetValue(TabBarButtonPaddingProperty); }
            set { SetValue(TabBarButtonPaddingProperty, value); }
        }

        public Color TabBarButtonSeparatorColor
        {
            get { return (Color)GetValue(TabBarButtonSeparatorColorProperty); }
            set { SetValue(TabBarButtonSeparatorColorProperty, value); }
        }

        /// <summary>
        /// A value of 0 or less, the default, makes TabBarButtonSeparatorView return null, so
        /// separators stay off until this is positive.
        /// </summary>
        public static readonly BindableProperty TabBarButtonSeparatorWidthProperty =
            BindableProperty.Create(propertyName: "TabBarButtonSeparatorWidth",
                                    returnType: typeof(double),
                                    declaringType: typeof(PeTabPage),
                                    defaultValue: 0.0,
                                    defaultBindingMode: BindingMode.OneWay);

        public double TabBarButtonSeparatorWidth
        {
            get { return (double)GetValue(TabBarButtonSeparatorWidthProperty); }
            set { SetValue(TabBarButtonSeparatorWidthProperty, value); }
        }
        /// <summary>
        /// Height of the separator box only; the StackLayout around it fills the bar vertically and
        /// centers the box.
        /// </summary>
        public static readonly BindableProperty TabBarButtonSeparatorHeightProperty =
            BindableProperty.Create(propertyName: "TabBarButtonSeparatorHeight",
                                    returnType: typeof(double),
                                    declaringType: typeof(PeTabPage),
                                    defaultValue: 0.0,
                                    defaultBindingMode: BindingMode.OneWay);

        public double TabBarButtonSeparatorHeight
        {
            get { return (double)GetValue(TabBarButtonSeparatorHeightProperty); }
            set { SetValue(TabBarButtonSeparatorHeightProperty, value); }
        }


        
	    public static readonly BindableProperty TabBarSelectedButtonBottomBarIsVisibleProperty =
		    BindableProperty.Create (propertyName: "TabBarSelectedButtonBottomBarIsVisible",
	                                returnType: typeof(bool),
	                                declaringType: typeof(PeTabPage),
	                                defaultValue: true,
                                     defaultBindingMode: BindingMode.OneWay);

	    public bool TabBarSelectedButtonBottomBarIsVisible
	    {
	        get { return (bool) GetValue (TabBarSelectedButtonBottomBarIsVisibleProperty); }
	        set { SetValue (TabBarSelectedButtonBottomBarIsVisibleProperty, value); }
	    }

		
		/// <summary>
		/// Couleur du petit séparateur en dessous de la tabBar
		/// </summary>
	    public static readonly BindableProperty TabBarBottomSeparatorColorProperty =
			BindableProperty.Create (propertyName: "TabBarBottomSeparatorColor",
	                                returnType: typeof(Color),
	                                declaringType: typeof(PeTabPage),
	                                defaultValue: default(Color),
                                     defaultBindingMode: BindingMode.OneWay);

	    public Color TabBarBottomSeparatorColor
	    {
	        get { return (Color) GetValue (TabBarBottomSeparatorColorProperty); }
	        set { SetValue (TabBarBottomSeparatorColorProperty, value); }
	    }

		/// <summary>
		/// Taille du séparateur en dessous de la tabBar
		/// </summary>
	    public static readonly BindableProperty TabBarBottomSeparatorHeightProperty =
		    BindableProperty.Create (propertyName: "TabBarBottomSeparatorHeight",
	                                returnType: typeof(double),
	                                declaringType: typeof(PeTabPage),
	                                defaultValue: 0.0,
                                     defaultBindingMode: BindingMode.OneWay);

	    public double TabBarBottomSeparatorHeight
	    {
	        get { return (double) GetValue (TabBarBottomSeparatorHeightProperty); }
	        set { SetValue (TabBarBottomSeparatorHeightProperty, value); }
	    }

		/// <summary>
		/// Si > 0 la valeur sera utilisé pour changer la taille de la tabBar si la tablette est plus grande que la taille donnée
		/// </summary>
	    public static readonly BindableProperty MaxWidthTabletProperty =
			BindableProperty.Create (propertyName: "MaxWidthTablet",
	                                returnType: typeof(double),
	                                declaringType: typeof(PeTabPage),
	                                defaultValue: 0.0,
			                        defaultBindingMode: BindingMode.OneWay,
			                        validateValue: null,
			                        propertyChanged: (bindable, oldValue, newValue) => {
			// Re-running the layout hook with the current size applies a new MaxWidthTablet at
			// once instead of waiting for the next layout; before the first layout Height is still
			// -1, so OnSizeAllocated stops right after the base call.
			var page = (PeTabPage)bindable;
			page.OnSizeAllocated(page.Width, page.Height);
			                        });

	    public double MaxWidthTablet
	    {
	        get { return (double) GetValue (MaxWidthTabletProperty); }
	        set { SetValue (MaxWidthTabletProperty, value); }
	    }

		/// <summary>
		/// Padding sur la partie visible de la page (entre la header et la tabBar)
		/// </summary>
	    public static readonly BindableProperty TabPagePaddingProperty =
			BindableProperty.Create (propertyName: "TabPagePadding",
	    							 returnType: typeof(Thickness),
	    							 declaringType: typeof(PeTabPage),
	    							 defaultValue: default(Thickness),
	    							 defaultBindingMode: BindingMode.OneWay);

	    public Thickness TabPagePadding
	    {
	        get { return (Thickness) (GetValue (TabPagePaddingProperty)); }
	        set { SetValue (TabPagePaddingProperty, value); }
	    }

	    /// <summary>
		/// La View qui gère l'expression de la page en fullscreen (remplace le header et la partie haute de la tabbedPage, la tabBar reste)
		/// Le parent de cette View doit être la TabPage !
		/// </summary>
	    public static readonly BindableProperty FullscreenViewProperty =
			BindableProperty.Create (propertyName: "FullscreenView",
	                               returnType: typeof(View),
	                               declaringType: typeof(PeTabPage),
	                                defaultValue: null,
	                                defaultBindingMode: BindingMode.OneWay);

	    public View FullscreenView
	    {
	        get { return (View) GetValue (FullscreenViewProperty); }
	        set
	        {
	            SetValue (FullscreenViewProperty, value); 
                // Parent is assigned only through this CLR setter: a binding or a direct SetValue
                // stores the view without making this page its parent, and setting null leaves the
                // previous view's Parent untouched.
                if(FullscreenView != null) FullscreenView.Parent = this;
	        }
	    }

	    /// <summary>
		/// Le header fixe de la page qui va toujours apparaitre au- dessus
		/// Le parent de cette View doit être la TabPage !
		/// </summary>
	    public static readonly BindableProperty HeaderViewProperty =
			BindableProperty.Create (propertyName: "HeaderView",
	                               returnType: typeof(View),
	                               declaringType: typeof(PeTabPage),
	                                defaultValue: null,
	                                defaultBindingMode: BindingMode.OneWay);
		public View HeaderView
		{
			get { return (View) GetValue (HeaderViewProperty); }
			set { SetValue (HeaderViewProperty, value);
                // Same rule as FullscreenView: only this setter makes the page the header's
                // parent.
                if(HeaderView != null) HeaderView.Parent = this;
			}
		}

		/// <summary>
		/// La hauteur personnalisée que l'on souhaite donner à la page
		/// </summary>
		public static readonly BindableProperty HeaderHeightRequestProperty =
			BindableProperty.Create (propertyName: "HeaderHeightRequest",
	                               returnType: typeof(double),
	                               declaringType: typeof(PeTabPage),
	                               defaultValue: 0.0,
			                        defaultBindingMode: BindingMode.OneWay,
			                        validateValue: (bindable, value) => (double)value >= 0);

		/// <summary>
		/// Negative values fail the validateValue check and are rejected by SetValue; each accepted
		/// change reaches OnPropertyChanged, which copies the value into HeaderHeight through
		/// OnHeaderHeightRequestChanged.
		/// </summary>
		public double HeaderHeightRequest
		{
			get { return (double) GetValue (HeaderHeightRequestProperty); }
			set { SetValue (HeaderHeightRequestProperty, value); }
		}

		/// <summary>
		/// Writable only from this class and subclasses through the protected setter and this key;
		/// its change callback passes old and new values to OnHeaderHeightChanged, for example 0
		/// then 80 when HeaderHeightRequest is first set to 80.
		/// </summary>
		private static readonly BindablePropertyKey HeaderHeightPropertyKey =
			BindableProperty.CreateReadOnly (propertyName: "HeaderHeight",
	                                         returnType: typeof(double),
	                                         declaringType: typeof(PeTabPage),
	                                         defaultValue: 0.0,
			                                 defaultBindingMode: BindingMode.OneWayToSource,
			                                 validateValue: null,
			                                 propertyChanged: (bindable, oldValue, newValue) =>
			{((PeTabPage) bindable).OnHeaderHeightChanged ((double) oldValue, (double) newValue);},
			                                 propertyChanging: null,
			                                 coerceValue: null,
			                                 defaultValueCreator: null);

		public static readonly BindableProperty HeaderHeightProperty = HeaderHeightPropertyKey.BindableProperty;

		public double HeaderHeight
		{
			get { return (double) GetValue (HeaderHeightProperty); }
			protected set { SetValue (HeaderHeightPropertyKey, value); }
		}

		/// <summary>
		/// Le footer fixe de la page qui va toujours apparaitre au dessous de l'implémentation de TabPage (voir diagram)
		/// Le parent de cette View doit être la TabPage !
		/// </summary>
		public static readonly BindableProperty FooterViewProperty =
			BindableProperty.Create (propertyName: "FooterView",
	                               returnType: typeof(View),
	                               declaringType: typeof(PeTabPage),
	                                defaultValue: null,
	                                defaultBindingMode: BindingMode.OneWay);

		public View FooterView
		{
			get { return (View) GetValue (FooterViewProperty); }
			set { SetValue (FooterViewProperty, value);
				// Same rule as FullscreenView: only this setter makes the page the footer's
				// parent.
				if (FooterView != null) FooterView.Parent = this;}
		}
		/// <summary>
		/// La hauteur personnalisée que l'on souhaite donner à la page
		/// </summary>
		public static readonly BindableProperty FooterHeightRequestProperty =
			BindableProperty.Create (propertyName: "FooterHeightRequest",
	                               returnType: typeof(double),
	                               declaringType: typeof(PeTabPage),
	                               defaultValue: 0.0,
			                        defaultBindingMode: BindingMode.OneWay,
			                        validateValue: (bindable, value) => (double)value >= 0);

		/// <summary>
		/// Validated like HeaderHeightRequest and copied into FooterHeight on change, but a change
		/// notification with a null name does not refresh the footer.
		/// </summary>
		public double FooterHeightRequest
		{
			get { return (double) GetValue (FooterHeightRequestProperty); }
			set { SetValue (FooterHeightRequestProperty, value); }
		}

		private static readonly BindablePropertyKey FooterHeightPropertyKey =
			BindableProperty.CreateReadOnly (propertyName: "FooterHeight",
	                                         returnType: typeof(double),
	                                         declaringType: typeof(PeTabPage),
	                                         defaultValue: 0.0,
			                                 defaultBindingMode: BindingMode.OneWayToSource,
			                                 validateValue: null,
			                                 propertyChanged: (bindable, oldValue, newValue) =>
			{((PeTabPage) bindable).OnFooterHeightChanged ((double) oldValue, (double) newValue);},
			                                 propertyChanging: null,
			                                 coerceValue: null,
			                                 defaultValueCreator: null);

		public static readonly BindableProperty FooterHeightProperty = FooterHeightPropertyKey.BindableProperty;

		public double FooterHeight
		{
			get { return (double) GetValue (FooterHeightProperty); }
			protected set { SetValue (FooterHeightPropertyKey, value); }
		}
        #endregion

        #region Overridden

        /// <summary>
        /// Limits the button area of the tab bar to MaxWidthTablet by padding both sides equally
        /// when the page is wider than that limit.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // The button padding is left as it was in that case.
            if(height == -1) return;//Bug sur iOS qui met -1 à la première allocation de taille seulement

            if (MaxWidthTablet > 0 && width > MaxWidthTablet)
            {
                // The cast applies to the difference before the division, so the division is
                // integer: width 1025 with MaxWidthTablet 600 gives (int)425.0 / 2 = 212 per side,
                // leaving a 601-wide middle band.
                var extra = (int) (width - MaxWidthTablet)/2;
                TabBarButtonPadding = new Thickness(extra,0,extra,0);
            }
            else
            {
                // Also taken when MaxWidthTablet is 0, which turns the limit off, or when the page
                // is no wider than it; any earlier margin is reset.
                TabBarButtonPadding = new Thickness(0);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On Android, appearances after the first are forwarded through ForceNotifyAppearing
            // to each child that is a PeContentTabPage; other platforms and other child types get
            // nothing here.
            if (Device.OS == TargetPlatform.Android && IsAlreadyAppear)
            {
                foreach(var page in Children)
                {
                    if(page is PeContentTabPage)
                        (page as PeContentTabPage).ForceNotifyAppearing();
                }
            }
            // Set after the check, so the forwarding above starts only from the second appearance.
            IsAlreadyAppear = true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Unlike OnAppearing, every disappearance is forwarded on Android, including the
            // first.
            if (Device.OS == TargetPlatform.Android)
            {
                foreach(var page in Children)
                {
                    if(page is PeContentTabPage)
                        (page as PeContentTabPage).ForceNotifyDisappearing();
                }
            }
        }

        /// <summary>
        /// Builds a new separator view on every read, so each read returns a distinct instance;
        /// returns null whenever TabBarButtonSeparatorWidth is 0 or less, which callers must
        /// handle.
        /// </summary>
        public StackLayout TabBarButtonSeparatorView
        {
            get {
                if (TabBarButtonSeparatorWidth > 0)
                {
                    // The outer StackLayout requests width 1 and uses the tab bar background; the
                    // BoxView inside carries the separator's size and color and is centered
                    // vertically.
                    return new StackLayout
                    {
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = this.TabBarBackgroundColor,
                        WidthRequest = 1,
                        Children =
                        {
                            new BoxView() {
                                WidthRequest = TabBarButtonSeparatorWidth,
                                HeightRequest = TabBarButtonSeparatorHeight,
                                BackgroundColor = TabBarButtonSeparatorColor,
                                VerticalOptions = LayoutOptions.CenterAndExpand
                            }
                        }
                    };
                }
                return null;
            }
        }

	    protected override void OnPropertyChanged(string propertyName = null)
	    {
	        base.OnPropertyChanged(propertyName);
	        // A change notification with a null name refreshes the header height.
	        if (propertyName == null || propertyName.Equals(HeaderHeightRequestProperty.PropertyName))
	        {
                // The copy into read-only HeaderHeight goes through a virtual hook, so a subclass
                // can derive HeaderHeight from the request differently.
                OnHeaderHeightRequestChanged();
	        }
            else if (propertyName.Equals(FooterHeightRequestProperty.PropertyName))
	        {
                // Reached only for a named FooterHeightRequest change, since a null name is taken
                // by the header branch above.
                OnFooterHeightRequestChanged();
	        }
	    }

		/// <summary>
		/// Happens when [header view request changes].
		/// </summary>
        protected virtual void OnHeaderHeightRequestChanged()
		{
			HeaderHeight = HeaderHeightRequest;
		}

        protected virtual void OnFooterHeightRequestChanged()
		{
			FooterHeight = FooterHeightRequest;
		}
        
        /// <summary>
        /// Happens when [header view height changed].
        /// </summary>
        /// <param name="oldHeight">The old height.</param>
        /// <param name="newHeight">The new height.</param>
        protected virtual void OnHeaderHeightChanged (double oldHeight, double newHeight)
        {
        }

		/// <summary>
		/// Happens when [Footer view height changed].
		/// </summary>
		/// <param name="oldHeight">The old height.</param>
		/// <param name="newHeight">The new height.</param>
		protected virtual void OnFooterHeightChanged (double oldHeight, double newHeight)
		{
		}
        #endregion

        #region Private

        /// <summary>
        /// Page that was current before the last switch; HandleOnCurrentPageChanged reads it to
        /// choose Disappear for the page left and Appear or Select for the page reached, then
        /// replaces it.
        /// </summary>
        private ContentPage PreviousPage { get; set; }

        /// <summary>
        /// False until the first OnAppearing finishes; it makes the Android forwarding skip the
        /// first appearance.
        /// </summary>
        private bool IsAlreadyAppear { get; set; }

        /// <summary>
        /// Update the list of TabPages to add to the TabPage
        /// </summary>
        /// <param name="tabbedPages">The list of TabbedPages.</param>
        private void UpdateTabbedPages(IList<ITabbedPage> tabbedPages)
        {
            // Children is emptied before refilling, so a new list replaces the earlier tabs
            // instead of appending to them; tab order follows the list order.
            Children.Clear();
            foreach (var page in tabbedPages)
            {
                // Only items that are PeContentPage become children; any other ITabbedPage is
                // skipped, so there can be fewer tabs than items in the list.
                if (page is PeContentPage)
                    Children.Add(page as PeContentPage);
            }
        }
        #endregion

        #region Listeners

	    private void AddListenersOnConstruction()
	    {
		    CurrentPageChanged += HandleOnCurrentPageChanged;
		}

        /// <summary>
        /// Must be called for the handler added at construction to be detached; base listeners are
        /// removed first.
        /// </summary>
        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();

	        CurrentPageChanged -= HandleOnCurrentPageChanged;
        }

        /// <summary>
        /// Example with tabs A and B: A becoming current with no earlier page gets Appear; moving
        /// to B gives A Disappear and B Select; going back gives B Disappear and A Select.
        /// </summary>
        private void HandleOnCurrentPageChanged(object sender, System.EventArgs e)
        {
            if (PreviousPage is PeContentTabPage)
                (PreviousPage as PeContentTabPage).UpdatePageState(TabPageState.Disappear);
            
	        // A current page of another type is not notified, but it still becomes PreviousPage
	        // below, so the next page reached gets Select rather than Appear.
	        var currentPage = CurrentPage as PeContentTabPage;
            if (currentPage != null)
                currentPage.UpdatePageState((PreviousPage == null) ? TabPageState.Appear : TabPageState.Select);
            // If CurrentPage is null here, PreviousPage becomes null and the next page to become
            // current is reported as Appear again.
            PreviousPage = CurrentPage;
        }
	    #endregion
	}
}
