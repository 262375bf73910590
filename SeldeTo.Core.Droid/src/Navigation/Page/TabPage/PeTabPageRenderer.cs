/*
 * Hosts a carousel-based tab page on Android and adds a custom tab bar plus optional header,
 * footer and full-screen views rendered from Forms views. When the element changes, it finds the
 * pager created by the base renderer, builds the tab bar, resets the internal padding and creates
 * the extra renderers. Property changes either recompute padding, refresh or rebuild the bar, or
 * recreate one renderer. The element's Padding combines header/footer heights, the user's
 * TabPagePadding and the bar height, so page content starts below the bar; OnLayout then fits the
 * bar into that top padding and places the other views.
 */
namespace SeldeTo.Core.Droid.Component.Navigation.Page.TabPage {
  using System.ComponentModel;

  using Android.Content;
  using Android.Runtime;
  using Android.Support.V4.View;
  using Android.Views;

  using SeldeTo.Core.Component.Navigation.Page.TabPage;

  using Xamarin.Forms;
  using Xamarin.Forms.Platform.Android;

  using CarouselPageRenderer = Xamarin.Forms.Platform.Android.CarouselPageRenderer;
  using IVisualElementRenderer = Xamarin.Forms.Platform.Android.IVisualElementRenderer;
  using ViewExtensions = Xamarin.Forms.Platform.Android.ViewExtensions;

  /// <summary>
  /// Pe tab page renderer.
  /// </summary>
  public class PeTabPageRenderer : CarouselPageRenderer {
    #region Fields
    /// <summary>
    /// Created in BuildOrRebuildTabBarNavigation, replaced on every rebuild and released in
    /// Dispose.
    /// </summary>
    private PeTabPageNavigationBar _tabBarNavigation;
    /// <summary>
    /// Holds the header height as Top and the footer height as Bottom once either view exists;
    /// otherwise all zeros.
    /// </summary>
    private Thickness _internaltabPagePadding;
    #endregion

    #region Properties
    protected ViewPager ViewPager { get; private set; }

    protected IVisualElementRenderer HeaderViewRenderer { get; private set; }

    protected IVisualElementRenderer FooterViewRenderer { get; private set; }

    protected IVisualElementRenderer FullscreenViewRenderer { get; private set; }

    /// <summary>
    /// The setter writes the Forms element's Padding at once, so assigning this also moves the page
    /// content.
    /// </summary>
    protected Thickness InternalTabPagePadding {
      get {
        return _internaltabPagePadding;
      }

      set {
        _internaltabPagePadding = value;
        UpdateFormsElementPadding();
      }
    }

    /// <summary>
    /// The cast throws if the element is not a PeTabPage.
    /// </summary>
    private PeTabPage FormsElement {
      get {
        return (PeTabPage)Element;
      }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="SeldeTo.Core.Droid.Component.Navigation.Page.TabPage.PeTabPageRenderer"/> class.
    /// </summary>
    public PeTabPageRenderer() {
    }
    #endregion

    #region Overridden Methods
    protected override void OnElementChanged(ElementChangedEventArgs<CarouselPage> e) {
      base.OnElementChanged(e);

      ViewPager viewPager = null;

      // Takes the first direct child that is a ViewPager; if there is none, the method returns and
      // no bar, header, footer or full-screen view is built.
      for (int i = 0; i < ViewGroup.ChildCount; i++) {
        viewPager = ViewGroup.GetChildAt(i) as ViewPager;

        if (viewPager != null) {
          ViewPager = viewPager;
          break;
        }
      }

      if (viewPager == null) {
        return;
      }

      BuildOrRebuildTabBarNavigation();

      // Through the setter, this zero reset makes Padding equal TabPagePadding plus TabBarHeight
      // on top, until a header or footer replaces it.
      InternalTabPagePadding = new Thickness(0, 0, 0, 0);

      AddOrUpdateHeaderView();
      AddOrUpdateFooterView();
      AddOrUpdateFullscreenView();
    }

    protected override void OnElementPropertyChanged(
      object sender,
      PropertyChangedEventArgs e) {

      base.OnElementPropertyChanged(sender, e);

      if (e.PropertyName == PeTabPage.TabPagePaddingProperty.PropertyName
        || e.PropertyName == PeTabPage.TabBarHeightProperty.PropertyName) {

        UpdateFormsElementPadding();
        return;
      }

      if (e.PropertyName == PeTabPage.TabBarButtonPaddingProperty.PropertyName
        || e.PropertyName == PeTabPage.TabBarBackgroundColorProperty.PropertyName) {

        // Only button padding and background colour can be applied to the existing bar; the
        // properties below need a new bar.
        _tabBarNavigation.UpdateProperties();
        return;
      }

      if (e.PropertyName == PeTabPage.TabbedPagesProperty.PropertyName
        || e.PropertyName == PeTabPage.TabBarSelectedButtonBottomBarIsVisibleProperty.PropertyName
        || e.PropertyName == PeTabPage.TabBarButtonSeparatorColorProperty.PropertyName
        || e.PropertyName == PeTabPage.TabBarButtonSeparatorWidthProperty.PropertyName
        || e.PropertyName == PeTabPage.TabBarButtonSeparatorHeightProperty.PropertyName) {

        BuildOrRebuildTabBarNavigation();
        return;
      }

      if (e.PropertyName == PeTabPage.HeaderHeightProperty.PropertyName
        || e.PropertyName == PeTabPage.FooterHeightProperty.PropertyName) {

        // This has an effect only while a header or footer renderer exists.
        UpdateInternalTabPagePadding();
        return;
      }

      if (e.PropertyName == PeTabPage.HeaderViewProperty.PropertyName) {
        AddOrUpdateHeaderView();
        return;
      }

      if (e.PropertyName == PeTabPage.FooterViewProperty.PropertyName) {
        AddOrUpdateFooterView();
        return;
      }

      if (e.PropertyName == PeTabPage.FullscreenViewProperty.PropertyName) {
        AddOrUpdateFullscreenView();
        return;
      }
    }

    protected override void OnLayout(
      bool changed,
      int l,
      int t,
      int r,
      int b) {

      base.OnLayout(changed, l, t, r, b);

      // The tab bar is placed in pixels from the current Padding before the other views are laid
      // out.
      UpdateView();

      if (HeaderViewRenderer != null) {
        // Forms layout works in device-independent units, so the pixel width is converted; for
        // example, 1080 px at density 3 gives 360. The header height is already in those units.
        var width = PageMeasureUtils.PixelsToDp(ViewGroup.MeasuredWidth);
        var height = (int)FormsElement.HeaderHeight;

        HeaderViewRenderer.Element.Layout(
          new Rectangle(
            0,
            0,
            width,
            height));

        HeaderViewRenderer.UpdateLayout();
        HeaderViewRenderer.Tracker.UpdateLayout();
      }

      if (FooterViewRenderer != null) {
        var width = PageMeasureUtils.PixelsToDp(ViewGroup.MeasuredWidth);
        var height = (int)FormsElement.FooterHeight;
        // Anchors the footer to the bottom: a measured height of 1920 px at density 3 is 640, and
        // with a footer of 50 the footer starts at y 590.
        var y = PageMeasureUtils.PixelsToDp(ViewGroup.MeasuredHeight) - height;

        FooterViewRenderer.Element.Layout(
          new Rectangle(
            0,
            y,
            width,
            height));

        FooterViewRenderer.UpdateLayout();
        FooterViewRenderer.Tracker.UpdateLayout();
      }

      if (FullscreenViewRenderer != null) {
        FullscreenViewRenderer.Element.Layout(
          new Rectangle(
            0,
            0,
            PageMeasureUtils.PixelsToDp(ViewGroup.MeasuredWidth),
            PageMeasureUtils.PixelsToDp(ViewGroup.MeasuredHeight)));

        FullscreenViewRenderer.UpdateLayout();
        FullscreenViewRenderer.Tracker.UpdateLayout();
      }
    }

    /// <summary>
    /// Each view is detached from its parent before it is disposed, and the field is then cleared,
    /// so a second Dispose skips that view.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (_tabBarNavigation != null) {
          _tabBarNavigation.RemoveFromParent();
          _tabBarNavigation.Dispose();
          _tabBarNavigation = null;
        }

        if (HeaderViewRenderer != null) {
          HeaderViewRenderer.ViewGroup.RemoveFromParent();
          HeaderViewRenderer?.Dispose();
          HeaderViewRenderer = null;
        }

        if (FooterViewRenderer != null) {
          FooterViewRenderer.ViewGroup.RemoveFromParent();
          FooterViewRenderer?.Dispose();
          FooterViewRenderer = null;
        }

        if (FullscreenViewRenderer != null) {
          FullscreenViewRenderer.ViewGroup.RemoveFromParent();
          FullscreenViewRenderer?.Dispose();
          FullscreenViewRenderer = null;
        }
      }

      base.Dispose(disposing);
    }
    #endregion

    private void AddOrUpdateHeaderView() {
      if (HeaderViewRenderer != null) {
        HeaderViewRenderer.ViewGroup.RemoveFromParent();
        HeaderViewRenderer.Dispose();
        HeaderViewRenderer = null;
      }

      if (FormsElement.HeaderView != null) {
        HeaderViewRenderer = Platform.CreateRenderer(FormsElement.HeaderView);
        // Inserted at index 1 rather than appended, so it stays ahead of views appended at the
        // end; the footer uses the same index.
        AddView(HeaderViewRenderer.ViewGroup, 1);
        UpdateInternalTabPagePadding();
      }
    }

    private void AddOrUpdateFullscreenView() {
      if (FullscreenViewRenderer != null) {
        FullscreenViewRenderer.ViewGroup.RemoveFromParent();
        FullscreenViewRenderer.Dispose();
        FullscreenViewRenderer = null;
      }

      if (FormsElement.FullscreenView != null) {
        FullscreenViewRenderer = Platform.CreateRenderer(FormsElement.FullscreenView);
        // Appended at the current end of the child list, so it draws above the children added
        // before it.
        AddView(FullscreenViewRenderer.ViewGroup, ViewGroup.ChildCount);
      }
    }

    private void AddOrUpdateFooterView() {
      if (FooterViewRenderer != null) {
        FooterViewRenderer.ViewGroup.RemoveFromParent();
        FooterViewRenderer.Dispose();
        FooterViewRenderer = null;
      }

      if (FormsElement.FooterView != null) {
        FooterViewRenderer = Platform.CreateRenderer(FormsElement.FooterView);
        AddView(FooterViewRenderer.ViewGroup, 1);
        UpdateInternalTabPagePadding();
      }
    }

    /// <summary>
    /// Reads both heights whenever a header or footer exists; a missing view's height still counts.
    /// </summary>
    private void UpdateInternalTabPagePadding() {
      if (HeaderViewRenderer != null
        || FooterViewRenderer != null) {
        
        // For example, a header height of 60 and a footer height of 50 give (0, 60, 0, 50).
        InternalTabPagePadding = new Thickness(
          0,
          FormsElement.HeaderHeight,
          0,
          FormsElement.FooterHeight);
      }
    }

    /// <summary>
    /// The old bar is detached and disposed before a new one is bound to the same element and
    /// pager, so only one bar is ever attached.
    /// </summary>
    private void BuildOrRebuildTabBarNavigation() {
      if (_tabBarNavigation != null) {
        _tabBarNavigation.RemoveFromParent();
        _tabBarNavigation.Dispose();
      }

      _tabBarNavigation = new PeTabPageNavigationBar(
        Context,
        FormsElement,
        ViewPager);

      AddView(_tabBarNavigation);

      // Recomputed because the bar height, and with it the top padding, may have changed.
      UpdateFormsElementPadding();
    }

    private void UpdateFormsElementPadding() {
      // Example: internal padding (0, 60, 0, 50), TabPagePadding (10, 5, 10, 5) and TabBarHeight
      // 48 give Padding (10, 113, 10, 55).
      FormsElement.Padding = new Thickness(
        InternalTabPagePadding.Left + FormsElement.TabPagePadding.Left,
        InternalTabPagePadding.Top + FormsElement.TabPagePadding.Top + FormsElement.TabBarHeight,
        InternalTabPagePadding.Right + FormsElement.TabPagePadding.Right,
        InternalTabPagePadding.Bottom + FormsElement.TabPagePadding.Bottom);
    }

    private void UpdateView() {
      // Converts Padding back to pixels. The bar's top is Padding.Top minus the bar height, just
      // below the header and the user's top padding. With Padding.Top 113 and a bar of 48, that is
      // 65 units, or 195 px at density 3.
      var barX = (int)(Left + PageMeasureUtils.DpToPixels(FormsElement.Padding.Left));
      var barY = Top + (int)PageMeasureUtils.DpToPixels(FormsElement.Padding.Top - FormsElement.TabBarHeight);
      // The bar spans from the left padding to the view's right edge minus the right padding.
      var barWidth = Right - (int)PageMeasureUtils.DpToPixels(FormsElement.Padding.Right) - barX;
      var barHeight = (int)PageMeasureUtils.DpToPixels(FormsElement.TabBarHeight);

      _tabBarNavigation.Layout(barX, barY, barX + barWidth, barY + barHeight);
    }
  }
}
